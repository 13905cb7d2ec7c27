using UnityEngine;

[System.Serializable]
public class Start_Button_functions_Title : MonoBehaviour
{
	//variables accessible in inspector
	public Texture2D buttonNormal;
	public Texture2D buttonHover;
	
//changes texture upon mouse-over 
	public void OnMouseEnter()
	{
		GetComponent<GUITexture>().texture = buttonHover;
	}
	
//changes texture back to normal upon mouse not over button
	public void OnMouseExit()
	{
		GetComponent<GUITexture>().texture = buttonNormal;
	}

//loads the main game level (level 1)
	public void OnMouseDown()
	{
		// Locked before loading so the game scene starts with the cursor captured.
		Screen.lockCursor = true;
		// Loads scene index 1 of the build settings.
		Application.LoadLevel (1);
	}
}
