using UnityEngine;

[System.Serializable]
public class PauseMenu : MonoBehaviour
{
	// Variables that can be accessed through inspector
	public bool pause;
	public GUITexture pauseGUI;
	public GUITexture resumeGUI;
	public GUITexture quitGUI;
	
	// Variables that can be accessed through other scripts
	[System.NonSerialized]
	public static float hSliderValue = 7.0f;
	
	// Variables that can only be accessed through THIS script
	Player_Controller playerScript;
	
	CameraRaycast_Control camGUI;
	Mouse_Look mouseLook;
	Mouse_Look mouseLookCam;
    
    void Awake() 
    {
       // Time.timeScale is global and outlives a level load, so a scene left while paused would
       // otherwise start frozen.
       Time.timeScale = 1;
    }
    
// pauses the game when the pause button is pressed, otherwise keeps the game running while not paused
	public void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(pause == true)
			{
				// Escape only opens the menu. Closing it happens when the resume button clears
				// pause.
				return;
			}
			pause = true;
			if(pause == true)
			{
				Screen.lockCursor = false;
				Time.timeScale = 0;
				pauseGUI.enabled = true;
				resumeGUI.enabled = true;
				quitGUI.enabled = true;
			}
		}
		else if (pause == false)
		{
			// Runs every unpaused frame, so clearing pause is enough to restore time and hide the
			// buttons.
			Time.timeScale = 1;
			pauseGUI.enabled = false;
			resumeGUI.enabled = false;
			quitGUI.enabled = false;
		}	
	}

// Creates a horizontal slider to control mouse speed
	public void OnGUI()
	{
		if(pause == true)
		{
		// The range is 0.1 to 14 with a default of 7. It is static, so Mouse_Look reads it without
		// a reference.
		hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width/2 - 50,Screen.height / 2 + 200  ,100,30),hSliderValue, 0.1f, 14.0f);
		}
	}
}
