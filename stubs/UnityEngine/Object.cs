// Stand-in for the Unity engine: objects, components, behaviours and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		/// <summary>
		/// The rotation is ignored here, and only the object's own components are copied, not its
		/// children; Unity applies the rotation and clones the whole hierarchy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.Copy();
			copy.transform.position = position;
			if (original is GameObject) return copy;
			return copy.components.Find(c => c.GetType() == original.GetType());
		}

		public static void Destroy(Object obj) { Host.destroys.Add(obj); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		internal Component Clone(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set { bool was = on; on = value; if (value && !was) Enabled(); }
		}
		internal virtual void Enabled() { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }

		internal void Send(string message, params object[] args)
		{
			(System.Type, string) key = (GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, args);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool visible;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) Host.objects.Add(this);
		}

		public static GameObject Find(string name) { return Host.objects.Find(o => o.name == name); }

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }
		public Component GetComponent(System.Type type) { return components.Find(c => type.IsInstanceOfType(c)); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Camera camera { get { return GetComponent<Camera>(); } }

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name + "(Clone)") { tag = tag, layer = layer };
			copy.components.Clear();
			foreach (Component c in components)
			{
				Component clone = c.Clone(copy);
				if (clone is MonoBehaviour mb) mb.started = false;
				if (clone is Transform t) { copy.transform = t; t.parent = null; }
				copy.components.Add(clone);
			}
			return copy;
		}
	}

	public class Transform : Component
	{
		Vector3 local;
		Transform up_;
		public Quaternion rotation;

		public Vector3 position
		{
			get { return up_ == null ? local : up_.position + local; }
			set { local = up_ == null ? value : value - up_.position; }
		}

		public Transform parent
		{
			get { return up_; }
			set { Vector3 p = position; up_ = value; position = p; }
		}

		/// <summary>
		/// These are fixed world axes here whatever the rotation, and Translate moves in world
		/// space; in Unity they turn with the transform, and Translate defaults to local space.
		/// </summary>
		public Vector3 right { get { return new Vector3(1, 0, 0); } }
		public Vector3 up { get { return new Vector3(0, 1, 0); } }

		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
	}
}
