// Stand-in for Unity's engine: camera, box colliders, sound and what is drawn, holding the state
// that the host shows. Only the members that src/ and the host call.
using System;
using System.Linq;

namespace UnityEngine {

	public class Camera : Behaviour {
		public static Camera main => Engine.Active<Camera>().FirstOrDefault();

		// One screen unit is one world unit.
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position;
		}
	}

	// An axis-aligned box of this size around its object's position.
	public class Collider2D : Behaviour {
		public Vector2 size;
		public bool isTrigger;

		internal bool Holds (Vector2 point) {
			return Math.Abs(point.x - transform.position.x) <= size.x / 2
				&& Math.Abs(point.y - transform.position.y) <= size.y / 2;
		}

		internal bool Overlaps (Collider2D other) {
			return Math.Abs(other.transform.position.x - transform.position.x) < (size.x + other.size.x) / 2
				&& Math.Abs(other.transform.position.y - transform.position.y) < (size.y + other.size.y) / 2;
		}
	}

	public class Collision2D {
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit2D {
		Collider2D collider;

		internal RaycastHit2D (Collider2D collider) {
			this.collider = collider;
		}

		public Transform transform => collider.transform;

		public static implicit operator bool (RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D {
		// A zero-length ray: the first collider holding the point.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			return new RaycastHit2D(Engine.Active<Collider2D>().FirstOrDefault(c => c.Holds(origin)));
		}
	}

	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		bool paused;

		public void Play () {
			isPlaying = true;
			paused = false;
		}

		public void Stop () {
			isPlaying = false;
			paused = false;
		}

		// A paused source keeps its place; UnPause plays on only what was playing.
		public void Pause () {
			paused = isPlaying;
			isPlaying = false;
		}

		public void UnPause () {
			if (paused) Play();
		}

		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine("(sound: " + clip.name + ")");
		}
	}

	public class Renderer : Behaviour {
	}

	public class Canvas : Behaviour {
	}

	public class LensFlare : Behaviour {
		public float brightness;
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}
}
