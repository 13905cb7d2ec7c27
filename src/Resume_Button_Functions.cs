using UnityEngine;

[System.Serializable]
public class Resume_Button_Functions : MonoBehaviour
{
	//variables accessible in inspector
	public Texture2D buttonNormal;
	public Texture2D buttonHover;
	public GameObject PauseMenuGUI;
	
//variables used by the script
	public PauseMenu PMScript;
	
// finds pause menu
	public void Start()
	{
		PauseMenuGUI = GameObject.Find("Pause Menu");
		// Throws if no object named "Pause Menu" exists or it lacks a PauseMenu.
		PMScript = (PauseMenu)PauseMenuGUI.GetComponent(typeof(PauseMenu));
	}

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

//unpauses the game and lets player use mouse for view
	public void OnMouseDown()
	{
		// PauseMenu.Update restores timeScale and hides the buttons on its next frame, and
		// relocking hands the mouse back to mouse look.
		PMScript.pause = false;
		Screen.lockCursor = true;
	}
}
