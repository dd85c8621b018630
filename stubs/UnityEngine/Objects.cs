// A plain stand-in for the Unity engine API, written from this game's calls: objects, their
// components and the physics queries. It moves no body; the host does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// Takes effect at the end of the frame.
		public static void Destroy(Object o)
		{
			// A destroyed component stays: frames drop only destroyed GameObjects from the scene,
			// while Unity also removes destroyed components.
			o.destroyed = true;
		}

		// Copies a prefab with its components into the running scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only GameObjects can be copied here; Unity's Instantiate also accepts a component.
			GameObject from = (GameObject)original, copy = new GameObject(from.name + "(Clone)");
			copy.components.Clear();
			foreach (Component c in from.components)
			{
				copy.components.Add(c.CopyTo(copy));
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform => GetComponent<Transform>();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public ConstantForce constantForce => GetComponent<ConstantForce>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal virtual Component CopyTo(GameObject to)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = to;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				bool was = on;
				on = value;
				// No OnEnable or OnDisable message is sent to a behaviour here, unlike Unity.
				if (value && !was)
				{
					OnEnabled();
				}
			}
		}

		internal virtual void OnEnabled()
		{
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public void Rotate(Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler(eulers);
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;

		// A copy gets a material of its own.
		internal override Component CopyTo(GameObject to)
		{
			Renderer r = (Renderer)base.CopyTo(to);
			r.material = new Material { name = material.name, color = material.color };
			return r;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		// The box, centred on the object, that a ray can hit.
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;

		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
		{
			// Only an impulse's change of velocity is modelled: the mode is ignored, and an
			// off-centre position adds no spin, as it would in Unity.
			velocity = velocity + force / mass;
		}

		public void Sleep()
		{
			velocity = Vector3.zero;
		}
	}

	public class ConstantForce : Behaviour
	{
		public Vector3 relativeForce;
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public AudioClip clip;

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip sound)
		{
			if (!mute)
			{
				Debug.Log("sound " + sound.name);
			}
		}

		// A source with a clip plays it when it is enabled, as play-on-awake does.
		internal override void OnEnabled()
		{
			if (clip != null)
			{
				Play();
			}
		}
	}

	public class Animation : Behaviour
	{
		public void Play(string animation)
		{
			Debug.Log("animation " + animation);
		}
	}

	public class Projector : Behaviour
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		/// <summary>
		/// The first object with a Camera, whatever its tag or enabled state; Unity's Camera.main
		/// takes the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.scene.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		public static Camera mainCamera => main;

		// One unit a pixel from the screen's centre, straight ahead of the camera.
		public Ray ScreenPointToRay(Vector3 point)
		{
			Quaternion turn = transform.rotation;
			Vector3 offset = new Vector3(point.x - Screen.width / 2, point.y - Screen.height / 2, 0);
			return new Ray(transform.position + turn * offset, turn * Vector3.forward);
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		// The nearest enabled collider whose box the ray crosses.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject o in Engine.scene)
			{
				Collider c = o.GetComponent<Collider>();
				if (c != null && c.enabled && Crosses(ray, c.transform.position, c.size, out float t) && t < nearest)
				{
					nearest = t;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}

		// Where the ray enters the box, found axis by axis.
		static bool Crosses(Ray ray, Vector3 centre, Vector3 size, out float near)
		{
			near = 0;
			float far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float low = centre[i] - size[i] / 2 - ray.origin[i], high = centre[i] + size[i] / 2 - ray.origin[i];
				if (Math.Abs(ray.direction[i]) < 1e-6f)
				{
					if (low > 0 || high < 0)
					{
						return false;
					}
					continue;
				}
				float t1 = low / ray.direction[i], t2 = high / ray.direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far;
		}
	}
}
