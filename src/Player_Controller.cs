using UnityEngine;

[RequireComponent (typeof (CharacterController))] // chracter controller must be present to run
[System.Serializable]
public class Player_Controller : MonoBehaviour
{
	//Variables that can be accessed through inspector
		//speed/gravity
    public float speed = 100.0f;
    public float speedStore;
    public float runspeed = 250.0f;
    public float gravity = 400.0f;
    public int jumpSpeed = 100;
    private float walkingSpeed = 3.0f;
    private float runningSpeed = 150.0f;
    
		//platform variables
	public float currentPlatformStillOnTimer;
    public Transform currentPlatform;
    
		//transfered variables
    public CharacterController controller;
    public Mouse_Look mtest;
    
		//gold, raised and lowered by the shop's messages
    public int gold;

	//Variables that can only be accessed by this script    
    	//movement/direction
    private Vector3 moveDirection = Vector3.zero;
    private float rotation_flat;
    private Underwater chWater;
    private float rotation_flat_x;
    
    	// animation
    private Vector3 lastPos;

// gets character controller and underwater script to check if player is underwater or not
    public void Start()
    {
    controller = (CharacterController)GetComponent(typeof(CharacterController));
    chWater = (Underwater)GetComponent(typeof(Underwater));
    speedStore = speed;
    }

    // Update is called once per frame
    public void Update()
    {
    //Handles animations
    float distance = Vector3.Distance(transform.position, lastPos);
	lastPos = transform.position;
	// When paused, deltaTime is 0, and skipping here avoids dividing by it.
	if(Time.deltaTime > 0)
	{
	// Measures units per second from frame movement. For example, 0.5 units in 0.02 s gives 25,
	// which is above 3 (walk) but not above 150 (run).
	float velocity = distance / Time.deltaTime;
	
	if(velocity > runningSpeed)
	{
	GameObject.Find("Matoran_Base_Player").animation.CrossFade("matoran_run");
	}
	
	else if(velocity > walkingSpeed)
	{
	if(chWater.isUnderwater == false)
	{
	GameObject.Find("Matoran_Base_Player").animation.CrossFade("matoran_walk");
	}
	else
	{
	GameObject.Find("Matoran_Base_Player").animation.CrossFade("matoran_walk");
	}
	}
	
	else
	{
	if(chWater.isUnderwater == false)
	{
	GameObject.Find("Matoran_Base_Player").animation.CrossFade("IdleBreathe");
	}
	else
	{
	GameObject.Find("Matoran_Base_Player").animation.CrossFade("IdleBreathe");
	}
	}
	}
	
    //Handles underwater movement
   if(chWater.isUnderwater == true)
   {
	   // Maps pitch to a fraction of 90 degrees. For example, 45 gives rotation_flat 0.5 and
	   // rotation_flat_x 0.5, and -45 gives -0.5 and 0.5.
	   rotation_flat = mtest.rotationY/90;
	   if(rotation_flat >= 0)
	   {
			rotation_flat_x = 1 - rotation_flat;
	   }
	   else
	   {
			rotation_flat_x = 1 + rotation_flat;
	   }
	moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
	moveDirection = transform.TransformDirection(moveDirection);
	moveDirection *= speed;
	// Underwater, Jump sets upward speed without needing ground, which lets the player swim
	// upward.
	if (Input.GetButton ("Jump"))
        	    moveDirection.y = jumpSpeed;
    }

    //Handles movement
    if (controller.isGrounded)
	{
	moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
	moveDirection = transform.TransformDirection(moveDirection);
	moveDirection *= speed;
    	if (Input.GetButton ("Jump"))
    	{
    	    moveDirection.y = jumpSpeed;
			if(currentPlatform)
			{
				// Zeroing the timer lets the block below unparent the player this frame, so the
				// jump leaves the platform.
				currentPlatformStillOnTimer = 0;
			}
    	}
    }
	
	//Checks for sprinting
    if (Input.GetKey(KeyCode.LeftShift))
        speed = runspeed;
    else
        speed = speedStore;

	//Applies gravity
    moveDirection.y -= gravity * Time.deltaTime;
    controller.Move(moveDirection * Time.deltaTime);
    
	//Checks for platforms in order to keep the player still on the platform
	if(currentPlatform)
	{
		// Parenting carries the player with the moving platform. The 0.2 s timer bridges frames
		// with no collider hit.
		if(currentPlatformStillOnTimer > 0)
		{
			transform.parent = currentPlatform;
			currentPlatformStillOnTimer -= Time.deltaTime;
		}
	}
		// This sits outside the platform check, so with no platform the player is kept unparented
		// every frame.
		if(currentPlatformStillOnTimer <= 0)
		{
			currentPlatform = null;
			transform.parent = null;
		}

}
	
	// Checks which object the controller slides off of to determine the platform
	public void OnControllerColliderHit (ControllerColliderHit hit) 
	{
		if(hit.transform.tag == "Platform")
		{
			// Only surfaces flatter than slopeLimit attach, so brushing a platform's side does
			// not.
			if(Vector3.Angle(hit.normal, Vector3.up) < controller.slopeLimit)
			{
			currentPlatform = hit.transform;
			currentPlatformStillOnTimer = 0.2f;
			}
		}
	}
	
	// the shop NPC sends GoldPickUp and GoldDrop to the player
	public void GoldPickUp (int amount)
	{
		gold += amount;
	}
	
	public void GoldDrop (int amount)
	{
		gold -= amount;
	}
}
