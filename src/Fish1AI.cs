/*
 * Moves a fish along a looping list of waypoints and turns it smoothly to face the current one.
 * Update steps toward the target each frame and advances the index once within minDistance,
 * restoring the base speed. Trigger contacts make it change course: the player sends it two
 * waypoints ahead at triple speed, another Fish1_Prefab one ahead at base speed, and anything else
 * two ahead at double speed.
 */
using UnityEngine;

[System.Serializable]
public class Fish1AI : MonoBehaviour
{
	public Transform[] waypoints;
	private Transform currentWaypoint;
	private int currentIndex;
	public float moveSpeed;
	private float speedStore;
	public float minDistance;

	public virtual void  Start()
	{
		// Requires at least one waypoint, and speedStore keeps the base speed that every boost is
		// reset to.
		currentWaypoint = waypoints[0];
		currentIndex = 0;
		speedStore = moveSpeed;
	}
	
	public virtual void  OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Player_Character")
		{
			currentIndex = currentIndex + 2;
			// Wrapping resets to 0 rather than taking the remainder: with 5 waypoints at index 3,
			// adding 2 gives 5, which becomes 0, so waypoint 4 is skipped.
			if (currentIndex > waypoints.Length - 1)
				currentIndex = 0;
			currentWaypoint = waypoints[currentIndex];
			moveSpeed = (speedStore * 3);
		}
		else if (other.gameObject.name == "Fish1_Prefab")
		{
			currentIndex++;
			if (currentIndex > waypoints.Length - 1)
				currentIndex = 0;
			currentWaypoint = waypoints[currentIndex];
			moveSpeed = speedStore;
		}
		else
		{
			currentIndex = currentIndex + 2;
			if (currentIndex > waypoints.Length - 1)
				currentIndex = 0;
			currentWaypoint = waypoints[currentIndex];
			moveSpeed = (speedStore * 2);
		}
		
	}
	
	public virtual void  Update()
	{
		MoveTowardWaypoint();
		
		// Movement happens before this check, so the index advances in the same frame the fish
		// gets close enough.
		if (Vector3.Distance(currentWaypoint.transform.position, transform.position) < minDistance)
		{
			currentIndex++;
			moveSpeed = speedStore;
			if (currentIndex > waypoints.Length - 1)
				currentIndex = 0;
			currentWaypoint = waypoints[currentIndex];
		}
	}
	
	public virtual void  MoveTowardWaypoint()
	{
		Vector3 direction = currentWaypoint.transform.position - transform.position;
		// Normalizing keeps the speed independent of distance; for example, moveSpeed 3 at 60 fps
		// moves 0.05 units per frame whatever the gap.
		Vector3 moveAmount = direction.normalized * moveSpeed * Time.deltaTime;
		transform.position = transform.position + moveAmount;
		// With a factor of 4 × deltaTime, each frame covers part of the remaining turn, so the
		// fish turns fast at first and then slows as it lines up.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 4 * Time.deltaTime); 
		//THIS ALOWS THE FISH TO ROTATE SMOOTHLEY TOWARD THE WAYPOINT
	}
}
