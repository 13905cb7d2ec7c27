using UnityEngine;

// script imports/calls upon PauseMenu Script
[System.Serializable]
public class Mouse_Look : MonoBehaviour {
	
	// Variables that can be accessed through inspector
    public Axes Axis = Axes.MouseXandY;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;

    public float minimumX = -360F;
    public float maximumX = 360F;

    public float minimumY = -60F;
    public float maximumY = 60F;

    public float rotationX = 0F;
    public float rotationY = 0F;

    public float lookSpeed = 2.0f;
    public float currentXRot;
    public float currentYRot;

    public float lookSmoothDamp = 0.1f;

	public GameObject PauseMenuObj;
	
	public PauseMenu PM;


// gets info from the pause menu for sensitivity slider
	public void Update ()
	{
		PM = (PauseMenu)PauseMenuObj.GetComponent(typeof(PauseMenu)); // calls up script and uses the variables
		// One slider drives both axes and overrides the inspector sensitivities every frame.
		sensitivityX = PauseMenu.hSliderValue; // gets value from PauseMenu's slider and uses it to control mouse x axis sensitivity
		sensitivityY = PauseMenu.hSliderValue; // gets value from PauseMenu's slider and uses it to control mouse y axis sensitivity
		
		//controls mouse-look on both axes
		if (Axis == Axes.MouseXandY)
        {
            rotationX += Input.GetAxis("Mouse X") * sensitivityX;
            rotationY += Input.GetAxis("Mouse Y") * sensitivityY;

            // The wrap and clamp happen after adding input and before building the rotation, so
            // this frame's angle is already limited.
            Adjust360andClamp();

            // Yaw is applied first, then pitch about the local left axis, which keeps the view
            // from rolling.
            transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
            transform.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left);
        }
		
		//controls mouse-look on x-axis
		else if (Axis == Axes.MouseX)
        {
		
		rotationX += Input.GetAxis("Mouse X") * sensitivityX;
		
		Adjust360andClamp();
		
		transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
        }
		
		//controls mouse-look on y-axis
		else
        {
		
        rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
		
		Adjust360andClamp();
	
		transform.localRotation = Quaternion.AngleAxis(rotationY, Vector3.left);
        }
	}
	
	//keeps rotation of mouse-look on all axi between -360 degrees or +360 degrees
	public void Adjust360andClamp()
	{
		// if X rotation is below -360, add 360
		if(rotationX >= -360.0f)
		{
        }
		else
		{
			// Adds one full turn per call.
			rotationX = rotationX + 360.0f;
		}
		// if X rotation is above 360, subtract 360
		if(rotationX <= 360.0f)
		{
        }
		else
		{
			rotationX = rotationX - 360.0f;
		}
		
		// if Y rotation is below -360, add 360
		if(rotationY >= -360.0f)
		{
        }
		else
		{
			rotationY = rotationY + 360.0f;
		}
		// if Y rotation is above 360, subtract 360
		if(rotationY <= 360.0f)
		{
        }
		else
		{
			rotationY = rotationY - 360.0f;
		}
		
        // Example: rotationX 370 wraps to 10 and is then inside the limits, while rotationY 75
        // clamps to 60.
        rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);
        rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

	}

	// freezes rigidbody rotation and finds the pause menu for the mouse sensitivity slider
    public void Start()
    {
        // Freezing rotation keeps physics from turning the body, so only this script rotates it.
        if(rigidbody)
            rigidbody.freezeRotation = true;

        // Found by name, and Update reads it every frame, so the scene needs an object called
        // "Pause Menu".
        PauseMenuObj = GameObject.Find("Pause Menu");
			

    }
}
