// Stand-in for Unity's engine: the loaded scene, its objects and components, and the frame loop
// that calls the scripts. Only the members that src/ and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	// What the host drives: the scene it has built, one frame at a time.
	public static class Engine {
		public static string scene;
		// The scene that Application.LoadLevel asked for, loaded by the host after the frame.
		public static string next;
		public static bool quit;
		public static List<GameObject> objects = new List<GameObject>();
		static List<GameObject> destroyed = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		class Routine {
			public IEnumerator body;
			public float wait;
		}

		public static void Reset () {
			PlayerPrefs.ints.Clear();
			Input.keys.Clear();
			Input.acceleration = Vector3.zero;
			quit = false;
		}

		public static void Load (string name) {
			scene = name;
			next = null;
			objects.Clear();
			destroyed.Clear();
			routines.Clear();
			touching.Clear();
		}

		public static void Frame () {
			Routine[] due = routines.ToArray();
			foreach (MonoBehaviour b in Active<MonoBehaviour>()) {
				if (!b.awoken) {
					b.awoken = true;
					b.Send("Awake");
				}
			}
			foreach (MonoBehaviour b in Active<MonoBehaviour>()) {
				if (b.enabled && !b.started) {
					b.started = true;
					b.Send("Start");
				}
			}
			foreach (MonoBehaviour b in Active<MonoBehaviour>()) {
				if (b.enabled) {
					b.Send("Update");
					// FixedUpdate runs once per frame, right after each script's Update, unlike
					// Unity, which runs it on its own fixed time step ahead of Update.
					b.Send("FixedUpdate");
				}
			}
			foreach (Routine r in due) {
				r.wait -= Time.deltaTime;
				if (r.wait <= 0.0001f) Step(r);
			}
			Collide();
			foreach (GameObject o in destroyed) objects.Remove(o);
			destroyed.Clear();
		}

		internal static T[] Active<T> () {
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		internal static void Destroy (GameObject o) {
			destroyed.Add(o);
		}

		internal static void StartCoroutine (IEnumerator body) {
			// A coroutine here is tied to no object and runs until its body ends or a scene loads,
			// unlike Unity, which stops it when its object is deactivated or destroyed.
			Step(new Routine { body = body });
		}

		static void Step (Routine r) {
			routines.Remove(r);
			if (r.body.MoveNext()) {
				WaitForSeconds w = r.body.Current as WaitForSeconds;
				r.wait = w == null ? 0 : w.seconds;
				routines.Add(r);
			}
		}

		// Colliders that began to overlap this frame get their enter calls, each side naming the other.
		static void Collide () {
			// Only enter calls are sent and no Rigidbody2D is needed, unlike Unity, which also
			// sends stay and exit calls and needs a body on one side.
			Collider2D[] all = Active<Collider2D>();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (all[i].Overlaps(all[j])) now.Add((all[i], all[j]));
			foreach ((Collider2D a, Collider2D b) in now) {
				if (!touching.Contains((a, b))) {
					Enter(a, b);
					Enter(b, a);
				}
			}
			touching = now;
		}

		static void Enter (Collider2D self, Collider2D other) {
			foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToArray()) {
				if (self.isTrigger || other.isTrigger) b.Send("OnTriggerEnter2D", other);
				else b.Send("OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
			}
		}
	}

	public class Object {
		public string name;

		// Copies the object with its components and their fields; the copy joins the scene.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// The copy's scripts get Awake on the next frame, unlike Unity, which calls Awake
			// inside Instantiate.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in source.components) {
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		public static void Destroy (Object obj) {
			Engine.Destroy((GameObject)obj);
		}

		public static Object[] FindObjectsOfType (Type type) {
			Component[] found = Engine.Active<Component>().Where(type.IsInstanceOfType).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;

		public void Translate (Vector3 translation) {
			position += translation;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.StartCoroutine(routine);
		}

		public static void print (object message) {
			Debug.Log(message);
		}

		// The engine finds a script's private methods by name.
		internal void Send (string method, params object[] args) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
