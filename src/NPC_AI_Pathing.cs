using UnityEngine;
using System.Collections;


/// <summary>
/// Walks the NPC along a looping waypoint route, pausing at each waypoint to play that index's clip
/// before moving on.
/// </summary>
[System.Serializable]
public class NPC_AI_Pathing : MonoBehaviour 
{
//stuff accessible in the inspector
	public bool walking;
	
	public Transform[] waypoints;
	public string[] animations;
	public string walkAnim;
	
	Transform currentWaypoint;
	int currentIndex;
	public float moveSpeed;
	float speedStore;
	
	public float minDistance;
	
// stuff accessible by other scripts
	[HideInInspector]
	public bool stopMovement;
	[HideInInspector]
	public CharacterController self;
	[HideInInspector]
	public GameObject selfAnim;
	[HideInInspector]
	public bool doneAnim;
	[HideInInspector]
	public Matoran_Dialog_System dialog;
	
	public void Start()
	{
		dialog = (Matoran_Dialog_System)GetComponentInParent(typeof(Matoran_Dialog_System));
		doneAnim = false;
		if(walking == true)
		{
			stopMovement = false;
			self = (CharacterController) GetComponentInParent(typeof(CharacterController));
			selfAnim = gameObject.transform.parent.gameObject;
			// A walking NPC needs at least one waypoint, and animations needs an entry for every
			// waypoint index.
			currentWaypoint = waypoints[0];
			currentIndex = 0;
			speedStore = moveSpeed;
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(walking == true && other.gameObject.name == "Player_Character")
		{
			stopMovement = true;
			selfAnim.animation.CrossFade(dialog.resumeAnimation);
		}
		
	}
	
	public void OnTriggerExit(Collider other)
	{
		if(other.gameObject.name == "Player_Character")
			stopMovement = false;
	}
	
	public void Update()
	{	
		if(walking == true)
		{
			if(stopMovement == false)
			{
				MoveTowardWaypoint ();
			}
			// This check runs even while stopped, so an NPC halted at a waypoint still plays and
			// finishes its clip there.
			if(Vector3.Distance(currentWaypoint.transform.position, self.transform.position) < minDistance) // if close enough, change waypoint
			{
				if(doneAnim == true)
				{
					
					selfAnim.animation.CrossFade(walkAnim);
					
					currentIndex++;
					moveSpeed = speedStore;
					// The route loops. With 3 waypoints the index goes 0, 1, 2, 0.
					if(currentIndex > waypoints.Length-1)
					{
						currentIndex = 0;
					}
					currentWaypoint = waypoints[currentIndex];
					doneAnim = false;
				}
				
				else
				{
					// This starts every frame while near the waypoint until doneAnim is set.
					StartCoroutine(Animation ());
				}
			}	
		}
	}
// If walking == true then destination will change towards the waypoint array
	public void MoveTowardWaypoint ()
	{
		
		//where do you want to go
		Vector3 moveTarget = currentWaypoint.transform.position - self.transform.position;
		//calculate direction
		Vector3 movement = moveTarget.normalized * moveSpeed * Time.deltaTime;
		//move
		self.transform.position += movement;
		//rotate towards
		self.transform.rotation = Quaternion.Slerp(self.transform.rotation, Quaternion.LookRotation(-moveTarget), 0.2F);

	}
	
	
	public IEnumerator Animation()
	{
		int waypointIndex = currentIndex;
		selfAnim.animation.CrossFade(animations[currentIndex]);
		// Waits the clip's length in seconds, then lets Update advance to the next waypoint, unless
		// an earlier wait at this waypoint already did.
		yield return new WaitForSeconds(selfAnim.animation[animations[currentIndex]].length);
		if(waypointIndex == currentIndex)
			doneAnim = true;
	}
}
