/*
 * Checks the camera reticle, the two lift levers and the fish's waypoint swimming and fleeing in
 * level 1. Heard and Toward turn audio histories and positions into values the asserts can
 * compare. Heading steps one frame, so each heading check also advances the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
	[Fact]
	public void Reticle_hovers_on_an_NPC_keeps_its_texture_on_nothing_and_is_normal_on_other_colliders()
	{
		CameraRaycast_Control control = Get<CameraRaycast_Control>("Main_Camera");
		Assert.Same(control.reticleHover, control.reticle.texture);
		// -90/7 times the default slider of 7 turns the view 90 degrees; after one turn the ray
		// finds nothing and the hover texture stays, after the second it meets a collider that is
		// no NPC.
		Input.SetAxis("Mouse X", -90 / 7f);
		Host.Frame();
		Assert.Same(control.reticleHover, control.reticle.texture);
		Input.SetAxis("Mouse X", -90 / 7f);
		Host.Frame();
		Assert.Same(control.reticleNrml, control.reticle.texture);
	}

	static string[] Heard(string name) => Get<AudioSource>(name).heard.Select(clip => clip.name).ToArray();

	[Fact]
	public void Lever_with_doors_runs_the_lift_and_ignores_clicks_until_its_clip_ends()
	{
		ElevatorUp lift = Get<ElevatorUp>("Lift");
		Host.Click("Lift_Lever");
		Assert.Equal(("Up", "Door_down", "Door_Up_t", "Turnon"), (Get<Animation>("Lift").clip, Get<Animation>("Lift_Door_1").clip, Get<Animation>("Lift_Door_2").clip, Get<Animation>("Lift_Machine").clip));
		Assert.Equal(new[] { "click", "steam" }, Heard("Lift_Lever"));
		Assert.Equal(new[] { "whir" }, Heard("Lift"));
		// The lever and the lift both play, each with a delay of 2.
		Assert.Equal((true, 2f, true, 2f), (Get<AudioSource>("Lift_Lever").isPlaying, Get<AudioSource>("Lift_Lever").delay, Get<AudioSource>("Lift").isPlaying, Get<AudioSource>("Lift").delay));
		Assert.True(lift.isElevatorUp);
		// A click while the lift's clip runs changes nothing and plays no sound.
		Host.Click("Lift_Lever");
		Assert.True(lift.isElevatorUp);
		Assert.Equal(2, Heard("Lift_Lever").Length);
		// 180 frames let the Up clip finish, so the next click sends the lift down with the doors'
		// reverse clips.
		Frames(180);
		Host.Click("Lift_Lever");
		Assert.Equal(("Down", "Door_Up", "Door_down_t"), (Get<Animation>("Lift").clip, Get<Animation>("Lift_Door_1").clip, Get<Animation>("Lift_Door_2").clip));
		Assert.False(lift.isElevatorUp);
	}

	[Fact]
	public void Lever_without_doors_runs_the_lift_up_and_down()
	{
		Host.Click("Lift_2_Lever");
		Assert.Equal(("Up", "Turnon"), (Get<Animation>("Lift_2").clip, Get<Animation>("Lift_2_Machine").clip));
		Assert.Equal(new[] { "click", "steam" }, Heard("Lift_2_Lever"));
		Assert.Equal(new[] { "whir" }, Heard("Lift_2"));
		Assert.Equal(2f, Get<AudioSource>("Lift_2").delay);
		Assert.True(Get<ElevatorUp>("Lift_2").isElevatorUp);
		Frames(180);
		Host.Click("Lift_2_Lever");
		Assert.Equal("Down", Get<Animation>("Lift_2").clip);
		Assert.False(Get<ElevatorUp>("Lift_2").isElevatorUp);
	}

	static Vector3 Toward(string waypoint) => (At(waypoint) - At("Fish1_Prefab")).normalized;

	[Fact]
	public void Fish_swims_its_waypoints_in_turn_turning_smoothly_and_loops()
	{
		Transform fish = Find("Fish1_Prefab").transform;
		Near(Toward("Fish_Waypoint_1"), Heading("Fish1_Prefab"));
		// After one frame the fish is about 23.2 degrees (12 + 168/15) from world forward, within
		// one degree, so it turns gradually rather than snapping.
		Assert.Equal(12 + 168 / 15f, Vector3.Angle(Vector3.forward, fish.rotation * Vector3.forward), 1);
		Frames(160);
		Near(Toward("Fish_Waypoint_2"), Heading("Fish1_Prefab"));
		Frames(300);
		Near(Toward("Fish_Waypoint_3"), Heading("Fish1_Prefab"));
		Frames(300);
		Near(Toward("Fish_Waypoint_1"), Heading("Fish1_Prefab"));
		// Back on the first leg, its facing matches its heading within 0.05.
		Near(Toward("Fish_Waypoint_1"), fish.rotation * Vector3.forward, 0.05f);
	}

	[Fact]
	public void Fish_flees_the_player_at_triple_speed_other_touches_at_their_own_and_wraps_its_waypoints()
	{
		Fish1AI fish = Get<Fish1AI>("Fish1_Prefab");
		Trigger("Fish1_Prefab", "OnTriggerEnter");
		// The player's touch triples the speed to 6 and switches the target, here to waypoint 3.
		Assert.Equal(6, fish.moveSpeed);
		Near(Toward("Fish_Waypoint_3"), Heading("Fish1_Prefab"));
		// A capsule collider on a second object named Fish1_Prefab sets speed 2 and switches the
		// target to waypoint 1.
		Find("Fish1_Prefab").transform.SendMessage("OnTriggerEnter", new GameObject("Fish1_Prefab").AddComponent<CapsuleCollider>());
		Assert.Equal(2, fish.moveSpeed);
		Near(Toward("Fish_Waypoint_1"), Heading("Fish1_Prefab"));
		// The hut's collider sets speed 4 and switches the target again.
		Find("Fish1_Prefab").transform.SendMessage("OnTriggerEnter", Get<Collider>("Hut"));
		Assert.Equal(4, fish.moveSpeed);
		Near(Toward("Fish_Waypoint_3"), Heading("Fish1_Prefab"));
		Trigger("Fish1_Prefab", "OnTriggerEnter");
		Near(Toward("Fish_Waypoint_1"), Heading("Fish1_Prefab"));
		Teleport("Fish1_Prefab", 0, -30, 20.1f);
		Host.Frame();
		Assert.Equal(2, fish.moveSpeed);
	}
}
