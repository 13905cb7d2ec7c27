using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
	[Fact]
	public void Mouse_look_turns_the_player_by_the_pause_slider_speed_and_pitches_the_camera()
	{
		Assert.True(Get<Rigidbody>("Player_Character").freezeRotation);
		PauseMenu.hSliderValue = 3;
		Input.SetAxis("Mouse X", 2);
		Input.SetAxis("Mouse Y", 1);
		Host.Frame();
		Near(Quaternion.AngleAxis(6, Vector3.up) * Vector3.forward, Find("Player_Character").transform.rotation * Vector3.forward);
		Near(Quaternion.AngleAxis(3, Vector3.left) * Vector3.forward, Find("Main_Camera").transform.localRotation * Vector3.forward);
		Assert.Equal(0, Get<Mouse_Look>("Player_Character").rotationY);
	}

	[Fact]
	public void Mouse_look_wraps_past_a_full_turn_and_clamps_to_its_limits()
	{
		Mouse_Look look = Get<Mouse_Look>("Main_Camera");
		look.Axis = Axes.MouseXandY;
		look.rotationX = 355;
		look.rotationY = 55;
		Input.SetAxis("Mouse X", 2);
		Input.SetAxis("Mouse Y", 2);
		Host.Frame();
		Assert.Equal(9, look.rotationX, 3);
		Assert.Equal(60, look.rotationY);
		look.rotationX = -380;
		Input.ResetInputAxes();
		Host.Frame();
		Assert.Equal(-20, look.rotationX);
	}
}
