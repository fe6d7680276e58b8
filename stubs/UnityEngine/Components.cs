// Stand-in for the Unity engine: physics, GUI, audio, animation, sprite and camera components.
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		internal bool sleeping;

		// Mass 1: a force adds force x frame time to the velocity.
		public void AddForce(Vector2 force) { velocity += force * Time.deltaTime; }
		public void Sleep() { sleeping = true; }
		public void WakeUp() { sleeping = false; }
	}

	public class BoxCollider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Physics2D
	{
		/// <summary>
		/// Only box colliders on layers in the mask are tested, and the first in object order is
		/// returned; Unity's returns a Collider2D of any shape.
		/// </summary>
		public static BoxCollider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach (GameObject o in Host.objects)
			{
				BoxCollider2D box = o.GetComponent<BoxCollider2D>();
				if (box == null || (layerMask & (1 << o.layer)) == 0) continue;
				Vector2 c = o.transform.position;
				float dx = System.Math.Max(System.Math.Abs(point.x - c.x) - box.size.x / 2, 0);
				float dy = System.Math.Max(System.Math.Abs(point.y - c.y) - box.size.y / 2, 0);
				if (dx * dx + dy * dy <= radius * radius) return box;
			}
			return null;
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		// The screen rect: the position as a screen fraction plus the pixel inset; enabled or not.
		public Rect ScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			Rect r = ScreenRect();
			return screenPosition.x >= r.x && screenPosition.x < r.x + r.width && screenPosition.y >= r.y && screenPosition.y < r.y + r.height;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
		public int fontSize;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		bool playing;

		public bool isPlaying { get { return playing && enabled; } }
		public void Play() { playing = true; }
		public void Pause() { playing = false; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip sound) { if (enabled) Host.Print("sound " + sound.name); }

		internal override void Enabled() { if (clip != null && playOnAwake) playing = true; }
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Parameters are dropped here; Unity's Animator stores them for its state machine.
		/// </summary>
		public void SetBool(string name, bool value) { }
		public void SetFloat(string name, float value) { }
	}

	public class SpriteRenderer : Behaviour { }

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
	}
}
