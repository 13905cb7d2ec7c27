// Stand-in for the engine: animation, sound, cameras, fog, materials and the GUI. It renders
// nothing and plays no sound; it keeps what was asked so that the scripts and the host can read it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		float startTime;
		/// <summary>The clip that Play or CrossFade last started.</summary>
		public string clip { get; private set; }

		/// <summary>Gives the object a clip of that length, as its imported model would.</summary>
		public void AddClip(string clipName, float length) => clips[clipName] = new AnimationState { length = length };

		public AnimationState this[string clipName] => clips.GetValueOrDefault(clipName);
		public bool isPlaying => clip != null && Time.time - startTime < clips[clip].length;

		/// <summary>Starts the clip, unless it is unknown or already playing.</summary>
		public void Play(string animation)
		{
			if (!clips.ContainsKey(animation) || (clip == animation && isPlaying))
				return;
			clip = animation;
			startTime = Time.time;
		}

		public void CrossFade(string animation) => Play(animation);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>The seconds before the source's own clip starts: PlayDelayed's, or 0 after Play.</summary>
		public float delay { get; private set; }
		/// <summary>The clips that PlayOneShot sounded, in order.</summary>
		public readonly List<AudioClip> heard = new List<AudioClip>();

		public void Play() => PlayDelayed(0);

		public void PlayDelayed(float delay)
		{
			isPlaying = true;
			this.delay = delay;
		}

		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => heard.Add(clip);
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public float farClipPlane = 1000;
	}

	public enum FogMode { Linear = 1 }

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
		public static FogMode fogMode;
		public static float fogStartDistance, fogEndDistance;
	}

	public class Material : Object
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
	}

	public class GUISkin : Object { }

	/// <summary>Immediate-mode controls, answered from the host's click in this frame.</summary>
	public static class GUI
	{
		public static GUISkin skin;

		public static bool Button(Rect position, string text) => Input.click is Vector3 point && position.Contains(point);

		/// <summary>A click inside the slider sets the value by its x across the rect.</summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) =>
			Input.click is Vector3 point && position.Contains(point)
				? leftValue + (point.x - position.x) / position.width * (rightValue - leftValue)
				: value;
	}
}
