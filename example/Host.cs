// Does the engine's part for the game: loads the scenes that Scenes builds, runs the frames and
// turns typed commands into taps, keys and tilt.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	const string Help = "commands: tap X Y | key up|down|escape SECONDS | tilt Y | wait SECONDS | look";

	/// <summary>
	/// Clears the saved ints, held keys, tilt and the quit flag, then loads the scene; scene
	/// changes during play go through Load alone, so those values carry across levels.
	/// </summary>
	public static void Start (string scene) {
		Engine.Reset();
		Load(scene);
	}

	static void Load (string scene) {
		Engine.Load(scene);
		Scenes.Build(scene);
		Console.WriteLine("scene " + scene);
	}

	static void Frame () {
		Engine.Frame();
		// Engine.next is set by Application.LoadLevel while the frame runs, so the new scene is
		// built only after every script of the old scene has finished this frame.
		if (Engine.next != null) Load(Engine.next);
	}

	public static void Wait (float seconds) {
		// The frame count is seconds / 0.02 rounded, e.g. 2.1 gives 105 frames. The loop stops
		// early once the game quits.
		for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !Engine.quit; i--) Frame();
	}

	public static void Tap (float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		// The button is down for exactly one frame, so GetMouseButtonDown reports one press.
		Input.buttonDown = true;
		Frame();
		Input.buttonDown = false;
	}

	public static void Key (string name, float seconds) {
		// The key stays held for all frames of the wait, so 0.02 seconds holds it for one frame.
		Input.keys.Add(name);
		Wait(seconds);
		Input.keys.Remove(name);
	}

	public static void Run (TextReader input) {
		Start("Splash");
		string line;
		while (!Engine.quit && (line = input.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			Func<int, float> number = i => float.Parse(w[i], CultureInfo.InvariantCulture);
			try {
				// The case is the command word plus the word count, e.g. "tap 4 2" becomes "tap
				// 3". A wrong count or an empty line falls to the help text, and a bad number
				// throws FormatException, caught below.
				switch (w.Length > 0 ? w[0] + " " + w.Length : "") {
				case "tap 3": Tap(number(1), number(2)); break;
				case "key 3": Key(w[1], number(2)); break;
				case "tilt 2": Input.acceleration = new Vector3(0, number(1), 0); break;
				case "wait 2": Wait(number(1)); break;
				case "look 1": Look(); break;
				default: Console.WriteLine(Help); break;
				}
			} catch (FormatException) {
				Console.WriteLine(Help);
			}
		}
	}

	// The screen: each active object with its name, tag, position and what it shows.
	static void Look () {
		Console.WriteLine("scene " + Engine.scene);
		foreach (GameObject o in Engine.objects.Where(o => o.activeSelf)) {
			Text t = o.GetComponent<Text>();
			AudioSource a = o.GetComponent<AudioSource>();
			// Casting to Behaviour lets ?? chain the three types; the first found of Renderer,
			// Canvas and LensFlare is shown.
			Behaviour drawn = (Behaviour)o.GetComponent<Renderer>() ?? (Behaviour)o.GetComponent<Canvas>() ?? o.GetComponent<LensFlare>();
			string shows = (t == null ? "" : " \"" + t.text + "\"" + (t.enabled ? "" : " hidden"))
				+ (a == null ? "" : a.isPlaying ? " playing" : " stopped")
				+ (drawn == null ? "" : " " + drawn.GetType().Name + (drawn.enabled ? " on" : " off"));
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} [{1}] ({2:0.00}, {3:0.00}){4}",
				o.name, o.tag, o.transform.position.x, o.transform.position.y, shows));
		}
	}
}
