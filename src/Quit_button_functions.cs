using UnityEngine;

[System.Serializable]
public class Quit_button_functions : MonoBehaviour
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
	
	// loads level 0 (the main menu/title screen)
	public void OnMouseDown()
	{
		// Loads scene index 0 of the build settings. Time.timeScale is not reset here.
		Application.LoadLevel (0);
	}
}
