// Stand-in for the Unity engine, which is the host of the game and is not rebuilt here: the
// members that the game's code calls, and the engine's part of calling Awake, OnEnable, Start,
// FixedUpdate and Update on components by name. Engine.Frame plays one frame, Engine.Clear drops
// every object for a new scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
		internal bool awake = false;
		internal bool started = false;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		//calls a message such as Update by name, public or private, when the component has it
		internal void send(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
			{
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;
	}

	//the body moves its object, so its position is the object's
	public class Rigidbody : Component
	{
		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}
	}

	public class GameObject
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;
		public Transform transform = new Transform();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			all.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		/// <summary>
		/// On an inactive object the component's Awake waits until the object is first activated,
		/// so its fields can be filled first.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (active)
			{
				wake(component);
			}
			return component;
		}

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			active = value;
			if (active)
			{
				foreach (Component component in components.ToArray())
				{
					wake(component);
				}
			}
		}

		static void wake(Component component)
		{
			if (!component.awake)
			{
				component.awake = true;
				component.send("Awake");
			}
			component.send("OnEnable");
		}
	}

	//plays the engine's part: the frames, and the scene's objects
	public static class Engine
	{
		/// <summary>
		/// Plays one frame of the given length: FixedUpdate, then Update, on every enabled component
		/// of an active object, each component's Start running once before its first of these.
		/// </summary>
		public static void Frame(float length)
		{
			Time.time += length;
			Time.deltaTime = length;
			Time.unscaledDeltaTime = length;
			sendAll("FixedUpdate");
			sendAll("Update");
		}

		//drops every object and restarts the clock, as a new scene
		public static void Clear()
		{
			GameObject.all.Clear();
			Time.time = 0f;
		}

		static void sendAll(string message)
		{
			List<Component> components = new List<Component>();
			foreach (GameObject gameObject in GameObject.all.ToArray())
			{
				components.AddRange(gameObject.components);
			}
			foreach (Component component in components)
			{
				Behaviour behaviour = component as Behaviour;
				if (behaviour == null || !behaviour.enabled || !behaviour.gameObject.activeSelf)
				{
					continue;
				}
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.send("Start");
				}
				behaviour.send(message);
			}
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public static Vector3 one
		{
			get { return new Vector3(1f, 1f, 1f); }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static bool operator ==(Vector3 a, Vector3 b)
		{
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		public static bool operator !=(Vector3 a, Vector3 b)
		{
			return !(a == b);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Clamp01(float value)
		{
			return Math.Min(Math.Max(value, 0f), 1f);
		}

		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}
	}

	//set by Engine.Frame; game time and real time run alike here
	public static class Time
	{
		public static float time = 0f;
		public static float deltaTime = 0f;
		public static float unscaledDeltaTime = 0f;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height)
		{
		}
	}
}
