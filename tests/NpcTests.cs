/*
 * Checks the shopkeeper and the walking, greeting and talking NPC through pointer hover, clicks,
 * Fire1 presses and trigger messages sent as if from the player's controller. FramesUntil counts
 * the frames each animation clip runs at a waypoint before the next walk leg starts. FacingAway,
 * ControlsOn, ChoicesShown and Flags each read several components, so one assertion covers a whole
 * state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NpcTests : Scene
{
	[Fact]
	public void Shop_sells_and_buys_gold_on_its_shop_page_and_ignores_Fire1_while_open()
	{
		Host.Point("Matoran_Shopkeeper");
		Assert.Equal(Color.green, Get<Renderer>("Matoran_Shopkeeper").material.color);
		Host.Click("Matoran_Shopkeeper");
		GUIText text = Get<GUIText>("Shop_Text");
		Assert.Equal("Welcome.", text.text);
		Assert.True(Get<GUITexture>("Shop_Portrait_0").enabled);
		Press("Fire1");
		Assert.Equal("Buy or sell?", text.text);
		Player_Controller player = Get<Player_Controller>("Player_Character");
		// Screen clicks hit the shop page's buttons by position; after the first the player has 5
		// gold, after the second 4.
		Host.ClickScreen(300, 75);
		Assert.Equal(5, player.gold);
		Host.ClickScreen(300, 125);
		Assert.Equal(4, player.gold);
		// Fire1 while the shop page is open leaves the text unchanged.
		Press("Fire1");
		Assert.Equal("Buy or sell?", text.text);
		Host.ClickScreen(300, 175);
		Host.Frame();
		Assert.Equal("Come again.", text.text);
		Press("Fire1");
		Assert.Equal("", text.text);
		Assert.False(Get<GUITexture>("Shop_Portrait_2").enabled);
		Host.Point(null);
		Assert.Equal(Color.black, Get<Renderer>("Matoran_Shopkeeper").material.color);
	}

	static int FramesUntil(System.Func<bool> done)
	{
		// Steps one frame at a time until the condition holds, capped at 1000 frames so a
		// condition that never comes fails the assert instead of hanging; the count it returns is
		// compared with clip lengths.
		int frames = 0;
		while (!done() && frames < 1000)
		{
			Host.Frame();
			frames++;
		}
		Assert.True(done());
		return frames;
	}

	[Fact]
	public void Walking_NPC_plays_each_waypoint_clip_for_its_length_walks_on_and_loops()
	{
		Animation npc = Get<Animation>("Matoran_Talker");
		FramesUntil(() => npc.clip == "Look");
		Vector3 stopped = At("Matoran_Talker");
		// Look must run 58 to 62 frames, and the NPC must stay within 0.2 of where it stopped.
		Assert.InRange(FramesUntil(() => npc.clip == "Walk"), 58, 62);
		Assert.True(Vector3.Distance(stopped, At("Matoran_Talker")) < 0.2f);
		FramesUntil(() => npc.clip == "Stretch");
		Near(At("Talker_Waypoint_2"), At("Matoran_Talker"), 0.2f);
		// Stretch, at the second waypoint, lasts 88 to 92 frames before the walk back to the
		// first.
		Assert.InRange(FramesUntil(() => npc.clip == "Walk"), 88, 92);
		FramesUntil(() => npc.clip == "Look");
		Near(At("Talker_Waypoint_1"), At("Matoran_Talker"), 0.2f);
	}

	[Fact]
	public void Walking_NPC_stops_for_the_player_in_its_trigger_and_walks_on_when_they_leave()
	{
		Trigger("Walk_Trigger", "OnTriggerEnter");
		Vector3 stopped = At("Matoran_Talker");
		Frames(10);
		Assert.Equal(stopped, At("Matoran_Talker"));
		Assert.Equal("Idle", Get<Animation>("Matoran_Talker").clip);
		Trigger("Walk_Trigger", "OnTriggerExit");
		Host.Frame();
		Assert.NotEqual(stopped, At("Matoran_Talker"));
	}

	static float FacingAway()
	{
		Transform npc = Find("Matoran_Talker").transform;
		// Angle between the NPC's backward axis and the line to the player; the tests expect under
		// 2 degrees after turning, so turning points that axis at the player.
		return Vector3.Angle(npc.rotation * -Vector3.forward, At("Player_Character") - npc.position);
	}

	[Fact]
	public void NPC_waves_and_turns_to_the_player_in_its_trigger_and_resumes_when_they_leave()
	{
		// Walk_Trigger is entered first so the NPC has stopped walking before the greeting.
		Trigger("Walk_Trigger", "OnTriggerEnter");
		Trigger("Greet_Trigger", "OnTriggerEnter");
		Assert.Equal("Wave1", Get<Animation>("Matoran_Talker").clip);
		Frames(60);
		Assert.True(FacingAway() < 2);
		Trigger("Greet_Trigger", "OnTriggerExit");
		Assert.Equal("Idle", Get<Animation>("Matoran_Talker").clip);
		// Leaving also clears turnToLook, ending the turn.
		Assert.False(Get<NPC_Animation_Control>("Greet_Trigger").turnToLook);
	}

	[Fact]
	public void NPC_set_only_to_face_the_player_turns_without_waving()
	{
		NPC_Animation_Control greet = Get<NPC_Animation_Control>("Greet_Trigger");
		greet.waveAtCharacter = false;
		greet.faceCharacter = true;
		Trigger("Walk_Trigger", "OnTriggerEnter");
		Trigger("Greet_Trigger", "OnTriggerEnter");
		Assert.Equal("Idle", Get<Animation>("Matoran_Talker").clip);
		Frames(60);
		Assert.True(FacingAway() < 2);
	}

	static bool ControlsOn() =>
		Get<Player_Controller>("Player_Character").enabled && Get<Mouse_Look>("Player_Character").enabled
		&& Get<Mouse_Look>("Main_Camera").enabled && Get<Mouse_Lock>("Main_Camera").enabled;

	static bool ChoicesShown() =>
		new[] { "Choice_1", "Choice_2", "Choice_3", "Choice_4" }.All(choice => Get<GUITexture>(choice).enabled)
		&& Get<GUIText>("Choice_3").text == "Huts";

	[Fact]
	public void Conversation_types_its_pages_offers_choices_says_goodbye_and_gives_back_the_controls()
	{
		Host.Point("Matoran_Talker");
		Assert.Equal(Color.green, Get<Renderer>("Matoran_Talker").material.color);
		Host.Click("Matoran_Talker");
		Assert.False(ControlsOn());
		GUIText text = Get<GUIText>("Talk_Text");
		// Pages are typed letter by letter: one frame after the click only the first letter shows,
		// and 12 more frames add just one.
		Assert.Equal("H", text.text);
		Frames(12);
		Assert.Equal("Hi", text.text);
		Assert.True(Get<GUITexture>("Portrait_0").enabled);
		// Fire1 while a page is still typing shows it whole; the next Fire1 starts the following
		// page.
		Press("Fire1");
		Assert.Equal("Hi.", text.text);
		Press("Fire1");
		Assert.Equal("N", text.text);
		Frames(12);
		// The portrait follows the page: the second page swaps portrait 0 for portrait 1.
		Assert.Equal((false, true), (Get<GUITexture>("Portrait_0").enabled, Get<GUITexture>("Portrait_1").enabled));
		Press("Fire1");
		Press("Fire1");
		Assert.Equal("A", text.text);
		Assert.True(ChoicesShown());
		// Fire1 is ignored while choices are offered; only clicking a choice moves on.
		Press("Fire1");
		Assert.Equal("A", text.text);
		Host.Click("Choice_1");
		Assert.Equal("B", text.text);
		Host.Click("Choice_4");
		Assert.Equal("G", text.text);
		Press("Fire1");
		Assert.Equal("Go well.", text.text);
		Press("Fire1");
		Assert.Equal("See you.", text.text);
		Assert.False(Get<GUITexture>("Choice_1").enabled);
		Press("Fire1");
		Assert.Equal("T", text.text);
		Press("Fire1");
		Assert.Equal("Take care.", text.text);
		// Controls stay off until Fire1 closes the last page.
		Assert.False(ControlsOn());
		Press("Fire1");
		Assert.Equal("", text.text);
		Assert.True(ControlsOn());
		Host.Point(null);
		Assert.Equal(Color.black, Get<Renderer>("Matoran_Talker").material.color);
	}

	[Fact]
	public void NPC_out_of_chat_range_neither_lights_up_nor_talks()
	{
		// At 40 units away the NPC is out of chat range, so neither hover nor click reach it.
		Teleport("Player_Character", 40, 0, 0);
		Host.Point("Matoran_Talker");
		Assert.NotEqual(Color.green, Get<Renderer>("Matoran_Talker").material.color);
		Host.Click("Matoran_Talker");
		Assert.True(ControlsOn());
		Assert.Equal("", Get<GUIText>("Talk_Text").text);
	}

	static (bool, bool, bool, bool) Flags() =>
		(Button_global_toggles.button1, Button_global_toggles.button2, Button_global_toggles.button3, Button_global_toggles.button4);

	[Fact]
	public void Choice_button_hovers_and_its_click_sets_its_flag_alone_counting_a_name_above_4_as_4()
	{
		Dialog_button_visual choice = Get<Dialog_button_visual>("Choice_2");
		Hovers("Choice_2", choice.buttonNormal, choice.buttonHover);
		// The other flags are set first to show that the click clears them.
		Button_global_toggles.button1 = Button_global_toggles.button3 = Button_global_toggles.button4 = true;
		Host.Click("Choice_2");
		Assert.Equal((false, true, false, false), Flags());
		GameObject extra = new GameObject("Choice_Extra");
		extra.AddComponent<GUITexture>();
		extra.AddComponent<Button_global_toggles>();
		// A buttonName of 7 is counted as 4, setting only the fourth flag.
		extra.AddComponent<Dialog_button_visual>().buttonName = 7;
		Host.Frame();
		Host.Click("Choice_Extra");
		Assert.Equal((false, false, false, true), Flags());
	}
}
