using UnityEngine;

// The sole purpose of this script is for fast Debugging in a build. Hold "Space" to unlock cursor
[System.Serializable]
public class Mouse_Lock : MonoBehaviour {

    
    // Use this for initialization
    public void Start ()
    {
        Screen.lockCursor = true;
    }
    
    // Update is called once per frame
    public void Update ()
    {
	    // The cursor is unlocked only while Space is held, and every other frame sets the lock
	    // again.
	    if(Input.GetKey(KeyCode.Space))
		{
			if(Screen.lockCursor == true)
			{
				Screen.lockCursor = false;
			}
		}
		else
		{
			Screen.lockCursor = true;
		}
    }
}
