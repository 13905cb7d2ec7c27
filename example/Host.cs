using System;
using UnityEngine;

/// <summary>
/// The rest of the host's part: the pointer's and the physics' events, sent as the engine would,
/// and the frame with the player's contacts with the ground.
/// </summary>
public static class Host
{
	/// <summary>Called after every frame, for the program to report what changed.</summary>
	public static Action afterFrame;
	static GameObject pointed;

	public static void Frame()
	{
		Engine.Frame();
		Ground();
		afterFrame?.Invoke();
	}

	/// <summary>Moves the pointer onto the object of that name, or off everything with null.</summary>
	public static void Point(string name)
	{
		GameObject target = name == null ? null : GameObject.Find(name);
		if (target == pointed)
			return;
		if (pointed)
			pointed.transform.SendMessage("OnMouseExit");
		pointed = target;
		if (target)
			target.transform.SendMessage("OnMouseEnter");
	}

	/// <summary>A click on the object: pressed in one frame, released in the next.</summary>
	public static void Click(string name)
	{
		Point(name);
		GameObject target = pointed;
		target.transform.SendMessage("OnMouseDown");
		Frame();
		target.transform.SendMessage("OnMouseUp");
		Frame();
	}

	/// <summary>A click at a point of the screen (from its top left), seen by OnGUI in the next frame.</summary>
	public static void ClickScreen(float x, float y)
	{
		Input.click = new Vector3(x, y, 0);
		Frame();
	}

	/// <summary>
	/// The player's contacts: feet inside a ground box stand on its top, are grounded and raise
	/// OnControllerColliderHit with it.
	/// </summary>
	static void Ground()
	{
		GameObject player = GameObject.Find("Player_Character");
		if (!player)
			return;
		CharacterController controller = (CharacterController)player.GetComponent(typeof(CharacterController));
		Vector3 feet = player.transform.position;
		controller.isGrounded = false;
		foreach (Collider ground in Levels.grounds)
		{
			Vector3 center = ground.transform.position, half = ground.size / 2;
			if (Math.Abs(feet.x - center.x) > half.x || Math.Abs(feet.z - center.z) > half.z || Math.Abs(feet.y - center.y) > half.y)
				continue;
			feet.y = center.y + half.y;
			player.transform.position = feet;
			controller.isGrounded = true;
			player.transform.SendMessage("OnControllerColliderHit", new ControllerColliderHit { transform = ground.transform, normal = Vector3.up });
		}
	}
}
