using System;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in a freshly built level of the example, with no input held.</summary>
public abstract class Scene
{
	protected Scene(int level = 1)
	{
		Input.ResetInputAxes();
		PauseMenu.hSliderValue = 7;
		Button_global_toggles.button1 = Button_global_toggles.button2 = Button_global_toggles.button3 = Button_global_toggles.button4 = false;
		Engine.quit = false;
		Engine.levels = Levels.Build;
		Engine.Load(level);
		Host.Frame();
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static T Get<T>(string name) where T : Component => (T)Find(name).GetComponent(typeof(T));
	protected static Vector3 At(string name) => Find(name).transform.position;

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame();
	}

	/// <summary>Holds the button or key for one frame and releases it in the next.</summary>
	protected static void Press(string button)
	{
		Input.Set(button, true);
		Host.Frame();
		Input.Set(button, false);
		Host.Frame();
	}

	protected static void Teleport(string name, float x, float y, float z) => Find(name).transform.position = new Vector3(x, y, z);

	/// <summary>Sends a trigger event from the player's collider, as the engine's physics would.</summary>
	protected static void Trigger(string name, string message) =>
		Find(name).transform.SendMessage(message, Get<CharacterController>("Player_Character"));

	protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f) =>
		Assert.True(Vector3.Distance(expected, actual) < tolerance, $"expected {expected}, was {actual}");

	/// <summary>Points at the button and off it again: its texture turns to hover and back.</summary>
	protected static void Hovers(string name, Texture normal, Texture hover)
	{
		Host.Point(name);
		Assert.Same(hover, Get<GUITexture>(name).texture);
		Host.Point(null);
		Assert.Same(normal, Get<GUITexture>(name).texture);
	}

	/// <summary>The direction an object moves in during the next frame.</summary>
	protected static Vector3 Heading(string name)
	{
		Vector3 before = At(name);
		Host.Frame();
		return (At(name) - before).normalized;
	}
}
