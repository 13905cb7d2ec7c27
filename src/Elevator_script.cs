/*
 * Clicking this object moves a named elevator up or down, with matching door animations, a machine
 * animation and sounds. Start resolves four scene objects by name and the elevator's direction
 * flag. OnMouseDown picks "Up" or "Down" from that flag and then flips it. Update clears
 * buttonPress once the elevator animation stops, so another click is ignored until the ride
 * finishes.
 */
using UnityEngine;

[System.Serializable]
public class Elevator_script : MonoBehaviour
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
	[HideInInspector] public GameObject target3;
	[HideInInspector] public GameObject target4;
	[HideInInspector] public ElevatorUp targetUp;
	public string DoorFind;
	public string Door2Find;
	
	public virtual void  Start()
	{
		target = GameObject.Find(ElevatorFind);
		target2 = GameObject.Find(MachineFind);
		target3 = GameObject.Find(DoorFind);
		target4 = GameObject.Find(Door2Find);
		// The elevator object must carry an ElevatorUp component, because OnMouseDown reads and
		// writes its flag on every accepted click.
		targetUp = (ElevatorUp) target.GetComponent(typeof(ElevatorUp));
	}
	
	public virtual void  Update()
	{
		// Checked every frame, so a click made while the elevator is still animating does nothing.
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
				target3.animation.Play("Door_down");
				target4.animation.Play("Door_Up_t");
				// PlayDelayed plays each source's own assigned clip two seconds later, while the
				// PlayOneShot calls below start click, steam and whir at once.
				audio.PlayDelayed(2);
				target.audio.PlayDelayed(2);
				audio.PlayOneShot(click);
				audio.PlayOneShot(steam);
				target.audio.PlayOneShot(whir);
				// The flag is flipped after the animations start, so the next click runs the
				// opposite branch.
				targetUp.isElevatorUp = true;
				target2.animation.Play("Turnon");
				buttonPress = true;
			}
			else
			{
				target.animation.Play("Down");
				target3.animation.Play("Door_Up");
				target4.animation.Play("Door_down_t");
				audio.PlayDelayed(2);
				target.audio.PlayDelayed(2);
				audio.PlayOneShot(click);
				audio.PlayOneShot(steam);
				target.audio.PlayOneShot(whir);
				targetUp.isElevatorUp = false;
				target2.animation.Play("Turnon");
				buttonPress = true;
			}
		}
	}
}
