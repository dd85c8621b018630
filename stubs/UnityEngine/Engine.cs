// A plain stand-in for the Unity engine's frame, the stand-in's own: scenes are functions that build
// their objects, registered by name, and a frame sends the behaviours their messages by name, as
// Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 1f / 60;
		public static List<GameObject> scene = new List<GameObject>();
		public static bool quit;
		internal static string next;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static void Register(string name, Action build)
		{
			scenes[name] = build;
		}

		// Frames do not run a prefab; they run its copies.
		public static GameObject Prefab(GameObject o)
		{
			scene.Remove(o);
			return o;
		}

		public static void Frame()
		{
			StartNew();
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
			{
				if (message == "OnGUI")
				{
					GUI.drawn.Clear();
				}
				foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled))
				{
					Send(b, message);
				}
			}
			scene.RemoveAll(o => o.destroyed);
			if (next != null)
			{
				Debug.Log("load " + next);
				scene = new List<GameObject>();
				string name = next;
				next = null;
				scenes[name]();
				StartNew();
			}
			Input.Clear();
			GUI.pressed = null;
		}

		// What the physics engine sends to both objects when their enabled colliders touch.
		public static void Touch(GameObject a, GameObject b, bool trigger)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ca == null || cb == null || !ca.enabled || !cb.enabled)
			{
				return;
			}
			Tell(a, trigger, cb);
			Tell(b, trigger, ca);
		}

		// The touch as each behaviour of o is told it: the other collider, or a collision with its object.
		static void Tell(GameObject o, bool trigger, Collider other)
		{
			foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>().ToList())
			{
				Send(m, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? other : new Collision { gameObject = other.gameObject });
			}
		}

		// Start runs once on each new behaviour, before its first frame.
		static void StartNew()
		{
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
		}

		static List<MonoBehaviour> Behaviours() => scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(b, args);
		}
	}
}
