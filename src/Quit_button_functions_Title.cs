using UnityEngine;

[System.Serializable]
public class Quit_button_functions_Title : MonoBehaviour
{
	//variables accessible in inspector
	public Texture2D buttonNormal;
	public Texture2D buttonHover;
	
	//changes texture upon mouse-over 
	public void OnMouseEnter()
	{
		// Requires a GUITexture on the same object.
		GetComponent<GUITexture>().texture = buttonHover;
	}

	//changes texture back to normal upon mouse not over button
	public void OnMouseExit()
	{
		GetComponent<GUITexture>().texture = buttonNormal;
	}
	
	// shuts down the engine (only works properly if it is built first)
	public void OnMouseDown()
	{
		// Application.Quit is ignored in the editor and only closes a built player.
		Application.Quit();
	}
}
