/*
 * Checks the player character's mouse look, cursor lock, walking, running, jumping, swimming,
 * platform riding and the switches made when crossing the water and fog depths. The expected
 * offsets work out when each frame advances 1/60 s. Teleport moves the player straight to a
 * height, and one or two frames let the scripts react before the asserts.
 */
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
		// Yaw is Mouse X times the slider value, 2 × 3 = 6 degrees; the camera pitches 1 × 3 = 3
		// degrees.
		Near(Quaternion.AngleAxis(6, Vector3.up) * Vector3.forward, Find("Player_Character").transform.rotation * Vector3.forward);
		Near(Quaternion.AngleAxis(3, Vector3.left) * Vector3.forward, Find("Main_Camera").transform.localRotation * Vector3.forward);
		// The player's own Mouse_Look only turns it sideways; its vertical angle stays 0.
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
		// With the default slider of 7, 355 + 2 × 7 = 369 wraps one turn to 9, and rotationY
		// passes 60 and is held there.
		Assert.Equal(9, look.rotationX, 3);
		Assert.Equal(60, look.rotationY);
		look.rotationX = -380;
		Input.ResetInputAxes();
		Host.Frame();
		// With no input, -380 is wrapped one turn up to -20.
		Assert.Equal(-20, look.rotationX);
	}

	[Fact]
	public void Cursor_stays_locked_except_while_Space_is_held()
	{
		Screen.lockCursor = false;
		Host.Frame();
		Assert.True(Screen.lockCursor);
		Input.Set("Space", true);
		Host.Frame();
		Assert.False(Screen.lockCursor);
		Input.Set("Space", false);
		Host.Frame();
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void Player_walks_and_runs_along_its_facing_with_the_matching_animation_and_jumps()
	{
		Animation model = Get<Animation>("Matoran_Base_Player");
		Assert.Equal("IdleBreathe", model.clip);
		// 90/7 times the slider's 7 turns the player 90 degrees, so walking forward then moves it
		// along +x.
		Input.SetAxis("Mouse X", 90 / 7f);
		Host.Frame();
		Input.SetAxis("Mouse X", 0);
		Input.SetAxis("Vertical", 1);
		Frames(2);
		// 200/60 over two frames is the land speed of 100, checked in the water test, at 1/60 s a
		// frame.
		Near(new Vector3(200 / 60f, 0, 0), At("Player_Character"));
		Assert.Equal("matoran_walk", model.clip);
		Input.Set("LeftShift", true);
		Frames(3);
		Assert.Equal("matoran_run", model.clip);
		Input.Set("Jump", true);
		Host.Frame();
		Assert.True(At("Player_Character").y > 1);
		Assert.Null(Find("Player_Character").transform.parent);
		Input.Set("Jump", false);
		Frames(40);
		// Forty frames after release it has fallen below its starting height.
		Assert.True(At("Player_Character").y < 0);
	}

	[Fact]
	public void Player_swims_up_on_Jump_without_ground_underwater()
	{
		Teleport("Player_Character", 0, -50, 0);
		Host.Frame();
		Vector3 before = At("Player_Character");
		Input.Set("Jump", true);
		Input.SetAxis("Vertical", 1);
		Host.Frame();
		// One swimming frame: upward (100 - 2000/60)/60, a speed of 100 less one frame of the
		// underwater gravity 2000, and forward 65/60 at the underwater speed 65.
		Near(before + new Vector3(0, (100 - 2000 / 60f) / 60, 65 / 60f), At("Player_Character"));
	}

	[Fact]
	public void Player_rides_a_platform_touched_from_above_until_a_jump()
	{
		Transform player = Find("Player_Character").transform, lift = Find("Lift").transform;
		Teleport("Player_Character", -10, 0.25f, 0);
		Frames(2);
		// Two frames at the lift's height parent the player to it, so the lift's moves carry it
		// from 0.25 up to 5.25.
		Assert.Same(lift, player.parent);
		lift.position += new Vector3(0, 5, 0);
		Host.Frame();
		Near(new Vector3(-10, 5.25f, 0), player.position);
		Input.Set("Jump", true);
		Host.Frame();
		Assert.Null(player.parent);
	}

	[Fact]
	public void Platform_lets_go_after_a_fifth_of_a_second_without_contact_and_ignores_steep_sides()
	{
		Transform player = Find("Player_Character").transform, lift = Find("Lift").transform;
		Teleport("Player_Character", -10, 0.25f, 0);
		Frames(2);
		player.position += new Vector3(0, 20, 0);
		// Still parented after 6 frames without contact and free after 13; a fifth of a second is
		// 12 frames at 1/60 s.
		Frames(6);
		Assert.Same(lift, player.parent);
		Frames(7);
		Assert.Null(player.parent);
		// A hit whose normal leans 45 degrees from straight up does not parent the player.
		player.SendMessage("OnControllerColliderHit", new ControllerColliderHit { transform = lift, normal = new Vector3(1, 1, 0) });
		Host.Frame();
		Assert.Null(player.parent);
	}

	[Fact]
	public void Crossing_the_water_level_and_the_fog_depth_switch_movement_and_fog_separately()
	{
		Player_Controller motor = Get<Player_Controller>("Player_Character");
		Camera sky = Get<Camera>("Sky_Camera"), main = Get<Camera>("Main_Camera");
		Underwater water = Get<Underwater>("Player_Character");
		Teleport("Player_Character", 0, -6, 0);
		Host.Frame();
		// At -6 movement has switched to underwater values while the far clip plane is still 1000,
		// so the fog switches deeper.
		Assert.Equal((2000f, 65f, 65f, 115f), (motor.gravity, motor.speed, motor.speedStore, motor.runspeed));
		Assert.Equal(1000, main.farClipPlane);
		Teleport("Player_Character", 0, -9, 0);
		Host.Frame();
		Assert.Equal(water.underwaterColor, sky.backgroundColor);
		Assert.Equal(water.underwaterColor, RenderSettings.fogColor);
		Assert.Equal((FogMode.Linear, 149.26f, 2500f, 10000f), (RenderSettings.fogMode, RenderSettings.fogStartDistance, RenderSettings.fogEndDistance, main.farClipPlane));
		Teleport("Player_Character", 0, 0, 0);
		Host.Frame();
		Assert.Equal((400f, 100f, 200f), (motor.gravity, motor.speed, motor.runspeed));
		Assert.Equal(water.normalColor, sky.backgroundColor);
		Assert.Equal((0f, 90000f, 20000f), (RenderSettings.fogStartDistance, RenderSettings.fogEndDistance, main.farClipPlane));
	}

	[Fact]
	public void Water_sounds_swap_ten_units_below_the_water_level_with_a_splash_each_way()
	{
		AudioSource above = Get<AudioSource>("Above_Water_Audio"), under = Get<AudioSource>("Under_Water_Audio");
		AudioSource bloop = Get<AudioSource>("Under_Water_Bloop"), splashes = Get<AudioSource>("Water_Audio");
		Assert.True(above.isPlaying);
		Teleport("Player_Character", 0, -14, 0);
		Host.Frame();
		Assert.True(above.isPlaying);
		Assert.False(under.isPlaying);
		Teleport("Player_Character", 0, -16, 0);
		Frames(2);
		// Between -14 and -16 the sounds swap within two frames, with one splash; rising back
		// swaps them again and adds the second.
		Assert.Equal((false, true, true), (above.isPlaying, under.isPlaying, bloop.isPlaying));
		Assert.Single(splashes.heard);
		Teleport("Player_Character", 0, 0, 0);
		Host.Frame();
		Assert.Equal((true, false, false), (above.isPlaying, under.isPlaying, bloop.isPlaying));
		Assert.Equal(new[] { "splash", "splash" }, splashes.heard.ConvertAll(clip => clip.name));
	}
}
