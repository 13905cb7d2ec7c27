using UnityEngine;

[System.Serializable]
public class NPC_Animation_Control : MonoBehaviour
{
	//variables accessible in inspector
	public bool waveAtCharacter;
	public bool faceCharacter;
	public Transform player;
//variables accessible by other scripts
	[HideInInspector]
	public GameObject self;
	[HideInInspector]
	public Matoran_Dialog_System dialog;
	[HideInInspector]
	public bool turnToLook;
	
//if player walks within range, character is told to face player and wave
	public void OnTriggerEnter()
	{
		// Waving wins, and faceCharacter alone only turns.
		if(player && waveAtCharacter == true)
		{
			turnToLook = true;
			self.animation.Play("Wave1");
		}
		else if (player && faceCharacter == true && waveAtCharacter == false)
		{
			turnToLook = true;
		}
	}
	
//if player walks outside range, character cross fades to its "idle" animation and is no longer looking at player
	public void OnTriggerExit()
	{
		if(player)
		{
			self.animation.CrossFade(dialog.resumeAnimation);
			turnToLook = false;
		}
	}
	
//gets self GameObject
	public void Start()
	{
		dialog = (Matoran_Dialog_System)GetComponentInParent(typeof(Matoran_Dialog_System));
		self = gameObject.transform.parent.gameObject;
	}
	
//sets rotation of matoran to face player's direction
	public void Update()
	{	
		if(turnToLook == true)
		{
			int rotDamp = 5;
			Vector3 rotDir = player.position - self.transform.position;
			// Zeroing y keeps the turn horizontal, so the NPC never tilts toward the player's
			// height.
			rotDir.y = 0;
			// The negated direction points the model's -Z axis at the player.
			Quaternion rot = Quaternion.LookRotation(-rotDir);
			// At 60 fps the fraction is about 0.083 of the remaining angle per frame.
			self.transform.rotation = Quaternion.Slerp(self.transform.rotation, rot, Time.deltaTime * rotDamp);
		}
	}
}
