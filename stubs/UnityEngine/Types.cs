// Stand-in for Unity's engine: vectors, time, random numbers, input, saved ints, scene loading and
// the console as screen. Only the members that src/ and the host call.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);

		public static implicit operator Vector2 (Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public float sqrMagnitude => x * x + y * y + z * z;

		public void Normalize () {
			float length = (float)Math.Sqrt(sqrMagnitude);
			if (length > 0) this = this * (1 / length);
		}

		public static Vector3 operator * (Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public struct Quaternion {
	}

	public static class Time {
		/// <summary>
		/// Every frame lasts a fixed 0.02 seconds, unlike Unity, which measures the real frame
		/// time.
		/// </summary>
		public static float deltaTime => 0.02f;
	}

	public static class Mathf {
		public static int Max (int a, int b) => System.Math.Max(a, b);
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public enum KeyCode { UpArrow, DownArrow }

	// The host sets what the player does: a tap, the keys held and the phone's tilt.
	public static class Input {
		public static bool buttonDown;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static HashSet<string> keys = new HashSet<string>();

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && buttonDown;
		}

		public static bool GetKey (string name) {
			return keys.Contains(name);
		}

		public static bool GetKey (KeyCode key) {
			return GetKey(key.ToString().Replace("Arrow", "").ToLower());
		}
	}

	// Kept in memory for the run, across scenes.
	public static class PlayerPrefs {
		/// <summary>
		/// Held only in memory and cleared by Engine.Reset, unlike Unity, which saves them on the
		/// device across runs.
		/// </summary>
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key) {
			return ints.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}
	}

	public static class Application {
		public static void LoadLevel (string name) {
			Engine.next = name;
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	public static class Handheld {
		public static void Vibrate () {
			Console.WriteLine("(the phone vibrates)");
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
