// Stand-in for the engine: the scene's objects, their components and the messages sent to them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only null gives false here; Unity also gives false for a destroyed object.
		/// </summary>
		public static implicit operator bool(Object obj) => obj != null;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		/// <summary>
		/// Awake waits for the next Engine.Frame here, whereas Unity calls it inside AddComponent.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Animation animation => (Animation)GetComponent(typeof(Animation));
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));

		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => gameObject.animation;
		public AudioSource audio => gameObject.audio;
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		/// <summary>The first such component on this object or, failing that, on its parents upward.</summary>
		public Component GetComponentInParent(Type type)
		{
			for (Transform t = transform; t; t = t.parent)
				if (t.GetComponent(type) is Component found)
					return found;
			return null;
		}

		/// <summary>Calls the method of that name on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A script without the method is skipped silently, unlike Unity, which by default logs
			// an error when nothing receives the message.
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
				Engine.Call(script, methodName, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { body = routine });
	}

	/// <summary>Position and rotation, kept relative to the parent so that a child follows it.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;

		public Vector3 position
		{
			get => parentTransform ? parentTransform.position + parentTransform.rotation * localPosition : localPosition;
			set => localPosition = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position) : value;
		}

		public Quaternion rotation
		{
			get => parentTransform ? parentTransform.rotation * localRotation : localRotation;
			set => localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				parentTransform = value;
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent adds no required component, unlike Unity.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
