// Stand-in for the engine: the player loop, time, input, screen and levels. Engine is the host's
// handle on it; the rest is the API that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What the host drives: it gives the levels, loads one, and runs the frames.</summary>
	public static class Engine
	{
		/// <summary>Builds level n, as its scene would, into the emptied scene.</summary>
		public static Action<int> levels;
		/// <summary>Set once Application.Quit is called; the host's loop ends on it.</summary>
		public static bool quit;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static int? pendingLevel;

		public static void Load(int level)
		{
			scene.Clear();
			routines.Clear();
			Application.loadedLevel = level;
			levels(level);
		}

		/// <summary>One frame of the player loop, lasting the given seconds of real time.</summary>
		public static void Frame(float seconds = 1 / 60f)
		{
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.awoken))
			{
				script.awoken = true;
				Call(script, "Awake");
			}
			foreach (MonoBehaviour script in scripts.Where(s => !s.started && s.enabled))
			{
				script.started = true;
				Call(script, "Start");
			}
			foreach (MonoBehaviour script in scripts.Where(s => s.started && s.enabled))
				Call(script, "Update");
			foreach (Routine routine in routines.Where(r => r.frame < Time.frameCount && r.until <= Time.time).ToList())
				Step(routine);
			foreach (MonoBehaviour script in scripts.Where(s => s.started && s.enabled))
				Call(script, "OnGUI");
			Input.EndFrame();
			if (pendingLevel is int level)
			{
				pendingLevel = null;
				Load(level);
			}
		}

		internal static void Call(MonoBehaviour script, string message, object value = null)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		internal class Routine
		{
			public IEnumerator body;
			public int frame;
			public float until;
		}

		/// <summary>Runs a coroutine up to its next yield; a WaitForSeconds holds it that long in scaled time.</summary>
		internal static void Step(Routine routine)
		{
			routines.Remove(routine);
			if (!routine.body.MoveNext())
				return;
			routine.frame = Time.frameCount;
			routine.until = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			routines.Add(routine);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>The frame's seconds times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { Space, Escape, LeftShift }

	/// <summary>What the host set for this frame: axes, and the buttons and keys held by name.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>();
		/// <summary>The host's click in this frame, in GUI coordinates (from the top left), for OnGUI.</summary>
		public static Vector3? click;

		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		/// <summary>Holds or releases a button ("Fire1") or a key (its KeyCode name).</summary>
		public static void Set(string buttonName, bool down)
		{
			if (down)
				held.Add(buttonName);
			else
				held.Remove(buttonName);
		}

		public static void ResetInputAxes()
		{
			axes.Clear();
			held.Clear();
			heldBefore.Clear();
			click = null;
		}

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetButton(string buttonName) => held.Contains(buttonName);
		public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !heldBefore.Contains(buttonName);
		public static bool GetButtonUp(string buttonName) => !held.Contains(buttonName) && heldBefore.Contains(buttonName);
		public static bool GetKey(KeyCode key) => GetButton(key.ToString());
		public static bool GetKeyUp(KeyCode key) => GetButtonUp(key.ToString());

		internal static void EndFrame()
		{
			heldBefore = new HashSet<string>(held);
			click = null;
		}
	}

	public static class Screen
	{
		public static bool lockCursor;
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>Replaces the scene with level n at the end of this frame.</summary>
		public static void LoadLevel(int index) => Engine.pendingLevel = index;

		public static void Quit() => Engine.quit = true;
	}
}
