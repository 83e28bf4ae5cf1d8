// Builds each scene of the game in code, in place of Unity's scene files and art: only the objects
// and fields that the scripts in src/ use. One screen unit is one world unit; the road runs along x.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public static void Build (string scene) {
		if (scene == "Splash") Make("Splash", 0, 0).AddComponent<SplashScript>();
		else if (scene == "MS1") Menu();
		else Level(scene);
	}

	static GameObject Make (string name, float x, float y, string tag = "Untagged") {
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	static GameObject Box (GameObject o, float width, float height, bool trigger = false) {
		Collider2D c = o.AddComponent<Collider2D>();
		c.size = new Vector2(width, height);
		c.isTrigger = trigger;
		return o;
	}

	static GameObject Hidden (string name, float x, float y) {
		GameObject o = Make(name, x, y);
		o.SetActive(false);
		return o;
	}

	static GameObject Shown (string name, float x, float y) {
		GameObject o = Make(name, x, y);
		o.AddComponent<Renderer>();
		return o;
	}

	static Text Label (string name, float x, float y, string text) {
		Text t = Make(name, x, y).AddComponent<Text>();
		t.text = text;
		return t;
	}

	// Cars drive right from three spawn points at the left edge, one a lane.
	static void Menu () {
		GameObject camera = Make("Main Camera", 0, 0);
		camera.AddComponent<Camera>();
		CameraScript spawner = camera.AddComponent<CameraScript>();
		spawner.destiny = new Transform[3];
		for (int i = 0; i < 3; i++) spawner.destiny[i] = Make("Spawn point", -10, 2 - 2 * i).transform;
		string[] kinds = { "easycar", "fastcar", "crazycar", "easycar", "fastcar" };
		spawner.prefab = new GameObject[kinds.Length];
		for (int i = 0; i < kinds.Length; i++) {
			GameObject car = Box(Make("Car", 0, 0, kinds[i]), 1.6f, 1);
			car.AddComponent<CarsMovement>().speed = 0.05f;
			// A prefab is not part of the scene.
			Engine.objects.Remove(car);
			spawner.prefab[i] = car;
		}
	}

	// GP1, GP2 and GP3: sacks on the lane above the police car, oil on the lane below, traffic
	// on the lowest lane; GP2's traffic is faster and GP3's sways.
	static void Level (string scene) {
		Make("Main Camera", 0, 0).AddComponent<Camera>();
		DisappearText titles = Make("Titles", 0, 0).AddComponent<DisappearText>();
		titles.c1 = Make("Title", 0, 3).AddComponent<Canvas>();
		titles.c2 = Make("Instructions", 0, 3).AddComponent<Canvas>();
		titles.gob = Label("Hint", 0, 3.5f, "TILT TO STEER, ARROWS UP AND DOWN").gameObject;
		titles.titlePAUSED = Hidden("PAUSED", 0, 1);
		Box(Make("Pause", 8, 4.5f, "pause"), 1, 1);
		TimeManager time = Label("TIME", -7, 4.5f, "").gameObject.AddComponent<TimeManager>();
		time.timeCounter = 60;
		time.timeRemaining = 1;
		DistanceManager distance = Label("DISTANCE", -4, 4.5f, "").gameObject.AddComponent<DistanceManager>();
		distance.distanceCounter = 300;
		distance.spaceelapsed = 10;
		distance.timeRemaining = 1;
		Make("Music", 0, 0).AddComponent<AudioSource>().Play();
		GameObject lights = Make("Police lights", -6, 0);
		lights.AddComponent<LensFlare>();
		lights.AddComponent<ManageLights>();

		GameObject car = Box(Make("Police", -6, 0, "Player"), 1.2f, 0.8f);
		car.AddComponent<AudioSource>();
		PoliceBehaviour police = car.AddComponent<PoliceBehaviour>();
		police.speed = 5;
		police.level = scene;
		police.sack_1_dis = Shown("Sack 1 off", 1, 4.5f);
		police.sack_2_dis = Shown("Sack 2 off", 2, 4.5f);
		police.sack_3_dis = Shown("Sack 3 off", 3, 4.5f);
		police.sack_4_dis = Shown("Sack 4 off", 4, 4.5f);
		police.sack_5_dis = Shown("Sack 5 off", 5, 4.5f);
		police.sack_1_ena = Shown("Sack 1 on", 1, 4.5f);
		police.sack_2_ena = Shown("Sack 2 on", 2, 4.5f);
		police.sack_3_ena = Shown("Sack 3 on", 3, 4.5f);
		police.sack_4_ena = Shown("Sack 4 on", 4, 4.5f);
		police.sack_5_ena = Shown("Sack 5 on", 5, 4.5f);
		police.crashExplosion = Shown("Explosion", 0, 0);
		police.titleGAMEOVER = Hidden("GAME OVER", 0, 1);
		police.titleMISSONCOMPLETED = Hidden("MISSION COMPLETED", 0, 1);
		police.playAgain = Label("Play again", 0, 0, "TAP TO PLAY AGAIN");
		police.continueNextLevel = Label("Continue", 0, 0, "TAP TO CONTINUE");
		police.collectSack = new AudioClip("collect sack");
		police.crash = new AudioClip("crash");

		for (int i = 0; i < 5; i++) Box(Make("Sack", -3.6f + 2 * i, 2, "sack"), 0.6f, 0.6f);
		Box(Make("Oil", 4, -2, "oil"), 1, 1, true);
		foreach (float x in new[] { -12f, -20f }) {
			CarsMovementObstacles traffic = Box(Make("Traffic car", x, -4, "trafficcar"), 1.6f, 1)
				.AddComponent<CarsMovementObstacles>();
			traffic.speed = scene == "GP2" ? 0.04f : 0.02f;
			traffic.seMueve = scene == "GP3";
		}
	}
}
