// Stand-in for the game engine's sound, sprite and 2D physics components. Nothing is played or
// drawn: a sound only runs its clip's length, and colliders are boxes and circles that the frame
// loop checks for overlaps.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		double playingUntil = -1;

		public bool isPlaying { get { return clip != null && Engine.time < playingUntil; } }

		public void Play() { if (clip != null) playingUntil = Engine.time + clip.length; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public bool enabled = true;
		public int sortingOrder;
		public Color color = new Color(1, 1, 1, 1);
		internal bool seen;
	}

	public class Collider2D : Behaviour
	{
		internal virtual Vector2 Extents() { return new Vector2(0, 0); }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 Extents()
		{
			Vector3 s = transform.lossyScale;
			return new Vector2(System.Math.Abs(size.x * s.x) / 2, System.Math.Abs(size.y * s.y) / 2);
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override Vector2 Extents()
		{
			Vector3 s = transform.lossyScale;
			float r = radius * System.Math.Min(System.Math.Abs(s.x), System.Math.Abs(s.y));
			return new Vector2(r, r);
		}
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
	}
}
