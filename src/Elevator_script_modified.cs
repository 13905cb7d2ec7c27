/*
 * Same click-to-move elevator logic without the two door objects: a click plays "Up" or "Down" on
 * the found elevator based on its ElevatorUp flag, flips the flag, runs the machine animation and
 * sounds, and blocks further clicks until the elevator animation stops.
 */
using UnityEngine;

[System.Serializable]
public class Elevator_script_modified : MonoBehaviour
{
	private bool lever;
	public string ElevatorFind;
	public AudioClip whir;
	public AudioClip steam;
	public AudioClip click;
	public string MachineFind;
	[HideInInspector] public bool buttonPress;
	[HideInInspector] public GameObject target;
	[HideInInspector] public GameObject target2;
	[HideInInspector] public ElevatorUp targetUp;
	
	public virtual void  Start()
	{
		target = GameObject.Find(ElevatorFind);
		target2 = GameObject.Find(MachineFind);
		targetUp = (ElevatorUp) target.GetComponent(typeof(ElevatorUp));
	}
	
	public virtual void  Update()
	{
		// While the elevator animation plays, buttonPress stays true and OnMouseDown does nothing.
		if (!target.animation.isPlaying)
		{
			buttonPress = false;
		}
	}
	
	public virtual void  OnMouseDown()
	{
		if (buttonPress == false)
		{
			if (targetUp.isElevatorUp == false)
			{
				target.animation.Play("Up");
				// Both sources replay their assigned clips after two seconds, on top of the
				// one-shot clips started right after.
				audio.PlayDelayed(2);
				target.audio.PlayDelayed(2);
				audio.PlayOneShot(click);
				audio.PlayOneShot(steam);
				target.audio.PlayOneShot(whir);
				targetUp.isElevatorUp = true;
				target2.animation.Play("Turnon");
				buttonPress = true;
			}
			else
			{
				target.animation.Play("Down");
				audio.PlayDelayed(2);
				target.audio.PlayDelayed(2);
				audio.PlayOneShot(click);
				audio.PlayOneShot(steam);
				target.audio.PlayOneShot(whir);
				// Only the down branch clears the flag, so the up and down branches alternate.
				targetUp.isElevatorUp = false;
				target2.animation.Play("Turnon");
				buttonPress = true;
			}
		}
	}
}
