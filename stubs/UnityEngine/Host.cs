// Stand-in for the Unity engine: the host's side. Loads scenes through the builder the host hands
// in, runs 1/60 s frames (Start, FixedUpdate and a physics step, Update, coroutines, LateUpdate,
// visibility, OnGUI, destroys, level load) and takes the next frame's touches and keys.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public static System.Action<int> SceneBuilder;
		public static System.Action<string> Print = System.Console.WriteLine;
		public static bool QuitAsked;
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroys = new List<Object>();
		internal static int pendingLevel = -1;
		static List<(MonoBehaviour owner, IEnumerator routine, float wait)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		// Engine state back to a fresh start: no saved ints, time scale 1, a 1280x720 screen.
		public static void Reset()
		{
			PlayerPrefs.ints.Clear();
			Time.timeScale = 1;
			SetScreen(1280, 720);
			QuitAsked = false;
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		// An object outside the scene, for prefabs.
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		public static void Load(int level)
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			routines.Clear();
			touching.Clear();
			pendingLevel = -1;
			Application.loadedLevel = level;
			Print("load " + level);
			SceneBuilder(level);
			foreach (GameObject o in objects)
			{
				AudioSource a = o.GetComponent<AudioSource>();
				if (a != null && a.enabled) a.Enabled();
			}
		}

		public static void Touch(Vector2 position, TouchPhase phase) { Input.touches.Add(new Touch { position = position, phase = phase }); }

		public static void Key(KeyCode key, bool pressed)
		{
			Input.held.Add(key);
			if (pressed) Input.down.Add(key);
		}

		public static void Focus(bool focus)
		{
			foreach (MonoBehaviour mb in Behaviours()) mb.Send("OnApplicationFocus", focus);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)System.Math.Round(seconds * 60); i > 0 && !QuitAsked; i--) Frame();
		}

		/// <summary>
		/// FixedUpdate and one physics step run exactly once per frame here when the time scale is
		/// above zero, where Unity may run them zero or several times; Awake and OnEnable are never
		/// sent.
		/// </summary>
		public static void Frame()
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.enabled && !mb.started) { mb.started = true; mb.Send("Start"); }
			if (Time.timeScale > 0)
			{
				Call("FixedUpdate");
				Step(Time.deltaTime);
			}
			Call("Update");
			Coroutines();
			Call("LateUpdate");
			Visibility();
			Call("OnGUI");
			foreach (Object o in destroys)
			{
				GameObject go = o as GameObject ?? ((Component)o).gameObject;
				go.destroyed = true;
				objects.Remove(go);
			}
			destroys.Clear();
			Input.touches.Clear();
			Input.held.Clear();
			Input.down.Clear();
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (c is MonoBehaviour mb) all.Add(mb);
			return all;
		}

		static void Call(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.enabled && mb.started && !mb.gameObject.destroyed) mb.Send(message);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add((owner, routine, Wait(routine)));
		}

		static float Wait(IEnumerator routine) { return routine.Current is WaitForSeconds w ? w.seconds : 0; }

		static void Coroutines()
		{
			foreach (var r in routines.ToArray())
			{
				int i = routines.IndexOf(r);
				float wait = r.wait - Time.deltaTime;
				if (r.owner.gameObject.destroyed) routines.RemoveAt(i);
				else if (wait > 0.0001f) routines[i] = (r.owner, r.routine, wait);
				else if (r.routine.MoveNext()) routines[i] = (r.owner, r.routine, Wait(r.routine));
				else routines.RemoveAt(i);
			}
		}

		// Overlap of two boxes on x and y; both positive when they overlap.
		static Vector2 Overlap(GameObject a, GameObject b)
		{
			Vector2 sa = a.GetComponent<BoxCollider2D>().size, sb = b.GetComponent<BoxCollider2D>().size;
			Vector3 d = a.transform.position - b.transform.position;
			return new Vector2((sa.x + sb.x) / 2 - System.Math.Abs(d.x), (sa.y + sb.y) / 2 - System.Math.Abs(d.y));
		}

		static void Step(float dt)
		{
			List<GameObject> boxes = objects.FindAll(o => o.GetComponent<BoxCollider2D>() != null);
			List<GameObject> moving = objects.FindAll(o =>
			{
				Rigidbody2D body = o.GetComponent<Rigidbody2D>();
				return body != null && !body.isKinematic && !body.sleeping;
			});
			foreach (GameObject o in moving)
			{
				Rigidbody2D body = o.GetComponent<Rigidbody2D>();
				body.velocity += new Vector2(0, -9.81f) * dt;
				o.transform.position += (Vector3)(body.velocity * dt);
			}
			HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
			List<(GameObject, GameObject)> entered = new List<(GameObject, GameObject)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					GameObject a = boxes[i], b = boxes[j];
					if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
					Vector2 o = Overlap(a, b);
					if (o.x <= 0 || o.y <= 0) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) entered.Add((a, b));
				}
			touching = now;
			foreach (GameObject a in moving)
			{
				Rigidbody2D body = a.GetComponent<Rigidbody2D>();
				if (a.GetComponent<BoxCollider2D>() == null) continue;
				foreach (GameObject b in boxes)
				{
					// Only moving bodies are pushed out of boxes without a Rigidbody2D, so two
					// bodies may overlap where Unity's solver would push them apart.
					if (b.GetComponent<Rigidbody2D>() != null) continue;
					Vector2 o = Overlap(a, b);
					if (o.x <= 0 || o.y <= 0) continue;
					Vector3 d = a.transform.position - b.transform.position;
					if (o.x < o.y) { a.transform.position += new Vector3(d.x < 0 ? -o.x : o.x, 0, 0); body.velocity.x = 0; }
					else { a.transform.position += new Vector3(0, d.y < 0 ? -o.y : o.y, 0); body.velocity.y = 0; }
				}
			}
			// Only OnCollisionEnter2D is sent, once when a pair starts to overlap; Unity also
			// sends Stay, Exit and trigger messages.
			foreach ((GameObject a, GameObject b) in entered)
			{
				Collide(a, b);
				Collide(b, a);
			}
		}

		static void Collide(GameObject to, GameObject other)
		{
			if (to.destroyed) return;
			foreach (Component c in to.components.ToArray())
				if (c is MonoBehaviour mb) mb.Send("OnCollisionEnter2D", new Collision2D { gameObject = other });
		}

		// Objects with a SpriteRenderer are seen while their box overlaps the first camera's view.
		static void Visibility()
		{
			// Visibility is checked against the first Camera only, using the box size or 1 by 1,
			// while Unity uses renderer bounds and any camera.
			GameObject cam = objects.Find(o => o.GetComponent<Camera>() != null);
			if (cam == null) return;
			float h = cam.camera.orthographicSize, w = h * Screen.width / Screen.height;
			Vector3 c = cam.transform.position;
			foreach (GameObject o in objects.ToArray())
			{
				if (o.GetComponent<SpriteRenderer>() == null) continue;
				BoxCollider2D box = o.GetComponent<BoxCollider2D>();
				Vector2 size = box != null ? box.size : new Vector2(1, 1);
				Vector3 d = o.transform.position - c;
				bool seen = System.Math.Abs(d.x) < w + size.x / 2 && System.Math.Abs(d.y) < h + size.y / 2;
				if (seen == o.visible) continue;
				o.visible = seen;
				foreach (Component comp in o.components.ToArray())
					if (comp is MonoBehaviour mb) mb.Send(seen ? "OnBecameVisible" : "OnBecameInvisible");
			}
		}
	}
}
