/*
 * Builds a level's scene when the engine loads it. Level 0 gets the title's two buttons; any other
 * level gets the village: ground boxes, the player with its camera rig, the pause menu, the water
 * audio, two NPCs, two lifts and two fish. Make creates each object, and creating it adds it to
 * the engine's scene. Box, Clips, Gui and Button then attach components and their inspector
 * values. Only the boxes added to grounds are surfaces that Host.Ground will snap the player onto,
 * so the list must be rebuilt together with the scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the two levels as their scenes would: the objects under the names that the scripts look
/// up, their components, parents and inspector values. Textures, sounds and skins are blank
/// placeholders; animation clips have only their lengths.
/// </summary>
public static class Levels
{
	/// <summary>The boxes that the player can stand on, for the host's contacts.</summary>
	public static readonly List<Collider> grounds = new List<Collider>();

	/// <summary>
	/// Level 0 is the title; every other index, negatives included, builds the village.
	/// </summary>
	public static void Build(int level)
	{
		// Emptied first, because the engine has already dropped the old level's objects, and their
		// boxes must no longer be stood on.
		grounds.Clear();
		if (level == 0)
			Title();
		else
			Village();
	}

	/// <summary>
	/// Position is set before parenting, and the Transform parent setter keeps the world position.
	/// So x, y, z are always world coordinates: Main_Camera made at (0, 1.5, 0) under the player at
	/// the origin ends up with local (0, 1.5, 0).
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged")
	{
		GameObject made = new GameObject(name) { tag = tag };
		made.transform.position = new Vector3(x, y, z);
		if (parent)
			made.transform.parent = parent.transform;
		return made;
	}

	/// <summary>
	/// Size is the full extent on each axis, and Host.Ground halves it. A 200 x 2 x 200 box at y -1
	/// spans y -2 to 0, so feet inside it are put at y 0.
	/// </summary>
	static T Box<T>(GameObject owner, float width, float height, float depth) where T : Collider, new()
	{
		T box = owner.AddComponent<T>();
		box.size = new Vector3(width, height, depth);
		return box;
	}

	/// <summary>
	/// Clips carry only names and lengths. Animation.isPlaying compares the time since Play with
	/// the length, so these numbers decide when a clip counts as finished.
	/// </summary>
	static Animation Clips(GameObject owner, params (string name, float length)[] clips)
	{
		Animation animation = owner.AddComponent<Animation>();
		foreach ((string name, float length) in clips)
			animation.AddClip(name, length);
		return animation;
	}

	/// <summary>
	/// Every GUI element gets a blank texture named after its object, so that name is all that
	/// tells the textures apart.
	/// </summary>
	static GUITexture Gui(string name, GameObject parent = null)
	{
		GUITexture gui = Make(name, 0, 0, 0, parent).AddComponent<GUITexture>();
		gui.texture = new Texture2D { name = name };
		return gui;
	}

	/// <summary>
	/// The script is reached through dynamic, so buttonNormal and buttonHover are bound by name
	/// only when this runs. The normal texture is the very object the GUITexture holds; the hover
	/// one is a new texture named name + "_Hover".
	/// </summary>
	static T Button<T>(string name, GameObject parent = null) where T : MonoBehaviour, new()
	{
		GUITexture gui = Gui(name, parent);
		dynamic functions = gui.gameObject.AddComponent<T>();
		functions.buttonNormal = (Texture2D)gui.texture;
		functions.buttonHover = new Texture2D { name = name + "_Hover" };
		return functions;
	}

	static void Title()
	{
		Button<Start_Button_functions_Title>("Start_Button");
		Button<Quit_button_functions_Title>("Quit_Button");
	}

	static void Village()
	{
		// The dock's top is at y 0, where the player starts. Sea_Floor spans y -102 to -100.
		grounds.Add(Box<Collider>(Make("Dock", 0, -1, 0), 200, 2, 200));
		grounds.Add(Box<Collider>(Make("Sea_Floor", 0, -101, 0), 1000, 2, 1000));
		// The Hut gets a box but is never added to grounds, so the host never stands the player on
		// it.
		Box<Collider>(Make("Hut", 0, 0, -10), 10, 6, 1);

		// Host.Ground and Program find the player by this exact name every frame.
		GameObject player = Make("Player_Character", 0, 0, 0, tag: "Player");
		Box<CharacterController>(player, 1, 4, 1);
		player.AddComponent<Rigidbody>();
		Player_Controller controller = player.AddComponent<Player_Controller>();
		Underwater underwater = player.AddComponent<Underwater>();
		underwater.waterLevel = -5;
		underwater.waterFog = -8;
		underwater.normalColor = new Color(0.5f, 0.8f, 1);
		underwater.underwaterColor = new Color(0, 0.3f, 0.4f);
		// Two Mouse_Look components split the axes: this one on the player takes MouseX, and the
		// camera's takes MouseY and is also handed to the controller as mtest.
		player.AddComponent<Mouse_Look>().Axis = Axes.MouseX;
		Clips(Make("Matoran_Base_Player", 0, 0, 0, player), ("matoran_run", 0.8f), ("matoran_walk", 1), ("IdleBreathe", 2));
		GameObject cam = Make("Main_Camera", 0, 1.5f, 0, player);
		underwater.mainCam = cam.AddComponent<Camera>();
		// Sky_Camera has no parent, so it stays at the origin while the player moves.
		underwater.skyCam = Make("Sky_Camera", 0, 0, 0).AddComponent<Camera>();
		Mouse_Look look = cam.AddComponent<Mouse_Look>();
		look.Axis = Axes.MouseY;
		controller.mtest = look;
		cam.AddComponent<Mouse_Lock>();
		CameraRaycast_Control reticle = cam.AddComponent<CameraRaycast_Control>();
		// The reticle is made at the top level, not under the camera; reticleNrml is the same
		// texture object that Gui gave it.
		reticle.reticle = Gui("Reticle");
		reticle.reticleNrml = reticle.reticle.texture;
		reticle.reticleHover = new Texture2D { name = "Reticle_Hover" };

		GameObject menu = Make("Pause Menu", 0, 0, 0);
		PauseMenu pause = menu.AddComponent<PauseMenu>();
		pause.pauseGUI = Gui("Pause_GUI", menu);
		// guiTexture is read from the button's own object, so pause holds the GUITexture that
		// Button created.
		pause.resumeGUI = Button<Resume_Button_Functions>("Resume_Button", menu).guiTexture;
		pause.quitGUI = Button<Quit_button_functions>("Menu_Quit_Button", menu).guiTexture;

		GameObject water = Make("Water_Audio", 0, 0, 0);
		water.AddComponent<AudioSource>();
		GaKoroAudioController ambience = water.AddComponent<GaKoroAudioController>();
		ambience.player = player;
		ambience.underwater = underwater;
		ambience.aboveWaterAudio = Make("Above_Water_Audio", 0, 0, 0, water).AddComponent<AudioSource>();
		ambience.underWaterAudio = Make("Under_Water_Audio", 0, 0, 0, water).AddComponent<AudioSource>();
		ambience.underWaterBloop = Make("Under_Water_Bloop", 0, 0, 0, water).AddComponent<AudioSource>();
		ambience.splash = new AudioClip { name = "splash" };

		Talker(player.transform, cam.transform);
		Shopkeeper(player.transform);
		// Only the first lift gets doors; each lever's script gets the lift's and machine's object
		// names as strings rather than references.
		Lift("Lift", -10, 0, true);
		Lift("Lift_2", -10, 10, false);
		Fish();
	}

	/// <summary>A walking NPC that greets the player and talks, with choices.</summary>
	static void Talker(Transform player, Transform cam)
	{
		GameObject npc = Make("Matoran_Talker", 4, 0, 0, tag: "NPC");
		Box<CharacterController>(npc, 1, 2, 1);
		npc.AddComponent<Renderer>();
		Clips(npc, ("Idle", 2), ("Walk", 1), ("Look", 1), ("Stretch", 1.5f), ("Wave1", 1.5f));
		npc.AddComponent<Matoran_Dialog_System>().resumeAnimation = "Idle";
		NPC_thirdPerson_clickToChat chat = npc.AddComponent<NPC_thirdPerson_clickToChat>();
		npc.AddComponent<Button_global_toggles>();
		chat.player = player;
		chat.cam = cam;
		chat.toggleColorChange = true;
		chat.talkTextGUI = Make("Talk_Text", 0, 0, 0).AddComponent<GUIText>();
		chat.talkLines = new[] { "Hi.", "Nice day.", "Ask me.", "Boats float.", "Fish swim.", "Huts stand.", "Go well." };
		// One portrait is made per talk line, so textures and talkLines both have 7 entries.
		chat.textures = chat.talkLines.Select((line, i) => Gui("Portrait_" + i)).ToArray();
		chat.toggleButton = true;
		// The goodbye pages count from 0 on the same index, so arrayButton stays above the last of them.
		chat.arrayButton = 2;
		chat.buttonsArray = new[] { "Boats", "Fish", "Huts", "Go" };
		// Button n's flag reads buttonArrayMatch[(n + 1) % 4], so these send buttons 1 to 4 to pages 3 to 6.
		chat.buttonArrayMatch = new[] { 5, 6, 3, 4 };
		chat.byeLines = new[] { "See you.", "Take care." };
		chat.buttonTextures = new GUITexture[4];
		chat.buttonTextGUI = new GUIText[4];
		for (int i = 0; i < 4; i++)
		{
			Dialog_button_visual visual = Button<Dialog_button_visual>("Choice_" + (i + 1));
			// buttonName counts from 1, while buttonTextures and buttonTextGUI hold the same
			// choice at index 0 to 3.
			visual.buttonName = i + 1;
			visual.gameObject.AddComponent<Button_global_toggles>();
			chat.buttonTextures[i] = visual.guiTexture;
			chat.buttonTextGUI[i] = visual.gameObject.AddComponent<GUIText>();
		}

		// Walk_Trigger is a child of the NPC at the same spot, with a 3 x 4 x 3 box, so a parent
		// lookup from its pathing script reaches the NPC's components.
		NPC_AI_Pathing path = Box<Collider>(Make("Walk_Trigger", 4, 0, 0, npc), 3, 4, 3).gameObject.AddComponent<NPC_AI_Pathing>();
		path.walking = true;
		path.waypoints = new[] { Make("Talker_Waypoint_1", 4, 0, 2).transform, Make("Talker_Waypoint_2", 4, 0, -2).transform };
		path.animations = new[] { "Look", "Stretch" };
		path.walkAnim = "Walk";
		path.moveSpeed = 1;
		path.minDistance = 0.2f;
		// The greeting box, at 6 x 4 x 6, is wider than the walking one at 3 x 4 x 3.
		NPC_Animation_Control greet = Box<Collider>(Make("Greet_Trigger", 4, 0, 0, npc), 6, 4, 6).gameObject.AddComponent<NPC_Animation_Control>();
		greet.waveAtCharacter = true;
		greet.player = player;
	}

	static void Shopkeeper(Transform player)
	{
		// Unlike the talker, the shopkeeper has a plain Collider, no Animation and no pathing.
		GameObject npc = Make("Matoran_Shopkeeper", 0, 0, 4, tag: "NPC");
		Box<Collider>(npc, 1, 4, 1);
		npc.AddComponent<Renderer>();
		NPC_thirdPerson_clickToChat_shop shop = npc.AddComponent<NPC_thirdPerson_clickToChat_shop>();
		shop.player = player;
		shop.toggleColorChange = true;
		shop.talkTextGUI = Make("Shop_Text", 0, 0, 0).AddComponent<GUIText>();
		shop.talkLines = new[] { "Welcome.", "Buy or sell?", "Come again." };
		shop.textures = shop.talkLines.Select((line, i) => Gui("Shop_Portrait_" + i)).ToArray();
		shop.startShopScene = 1;
		shop.buttonNames = new[] { "Buy", "Sell", "Leave" };
		shop.customSkin1 = new GUISkin { name = "Shop_Skin" };
		shop.customSkin2 = new GUISkin { name = "Leave_Skin" };
	}

	/// <summary>A lift that can be stood on, its machine and its lever; the first has doors too.</summary>
	static void Lift(string name, float x, float z, bool doors)
	{
		// Its 4 x 0.5 x 4 box is a ground, so feet within 2 of the lift's x and z and 0.25 of its
		// y are put at y 0.25.
		GameObject lift = Make(name, x, 0, z, tag: "Platform");
		grounds.Add(Box<Collider>(lift, 4, 0.5f, 4));
		lift.AddComponent<ElevatorUp>();
		Clips(lift, ("Up", 3), ("Down", 3));
		lift.AddComponent<AudioSource>();
		Clips(Make(name + "_Machine", x - 3, 0, z), ("Turnon", 3));
		GameObject lever = Make(name + "_Lever", x + 4, 0, z - 2);
		Box<Collider>(lever, 0.5f, 1, 0.5f);
		lever.AddComponent<AudioSource>();
		// The two script types share no base here, so dynamic lets the same assignments below bind
		// each field by name at run time.
		dynamic script = doors ? lever.AddComponent<Elevator_script>() : lever.AddComponent<Elevator_script_modified>();
		script.ElevatorFind = name;
		script.MachineFind = name + "_Machine";
		script.whir = new AudioClip { name = "whir" };
		script.steam = new AudioClip { name = "steam" };
		script.click = new AudioClip { name = "click" };
		// The lift without doors ends here, with no door objects and no DoorFind or Door2Find set.
		if (!doors)
			return;
		Clips(Make(name + "_Door_1", x, 0, z + 2), ("Door_down", 1), ("Door_Up", 1));
		Clips(Make(name + "_Door_2", x, 0, z - 2), ("Door_Up_t", 1), ("Door_down_t", 1));
		script.DoorFind = name + "_Door_1";
		script.Door2Find = name + "_Door_2";
	}

	/// <summary>Two fish sharing a loop of waypoints under the water.</summary>
	static void Fish()
	{
		// A single array is shared, so both fish loop through the same three waypoints at y -30.
		Transform[] waypoints = { Make("Fish_Waypoint_1", 0, -30, 20).transform, Make("Fish_Waypoint_2", 10, -30, 20).transform, Make("Fish_Waypoint_3", 10, -30, 30).transform };
		for (int i = 0; i < 2; i++)
		{
			// Both fish share the name Fish1_Prefab, so GameObject.Find by that name returns the
			// first one made, at x 0; the second starts at x 3.
			GameObject fish = Make("Fish1_Prefab", 3 * i, -30, 25, tag: "Rahi");
			Box<CapsuleCollider>(fish, 1, 1, 2);
			Fish1AI swim = fish.AddComponent<Fish1AI>();
			swim.waypoints = waypoints;
			swim.moveSpeed = 2;
			swim.minDistance = 0.5f;
		}
	}
}
