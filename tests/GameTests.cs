/*
 * Plays the game through Host: each test starts a scene, drives frames with taps, keys, tilt and
 * waits, then finds objects in Engine.objects by name and checks their state. Find, Get and All
 * read the one static scene, so parallel runs are switched off. Screen captures the console, where
 * sounds and vibration are printed. Each expected position is a speed times a frame count at 0.02
 * seconds a frame.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of the game, each through the host's scenes as a player drives them.
public class GameTests {
	/// <summary>
	/// First throws when no object has the name. Inactive objects match too.
	/// </summary>
	static GameObject Find (string name) => Engine.objects.First(o => o.name == name);

	static T Get<T> (string name) => Find(name).GetComponent<T>();

	/// <summary>
	/// Objects without a T are skipped, and inactive objects are included.
	/// </summary>
	static IEnumerable<T> All<T> () => Engine.objects.Select(o => o.GetComponent<T>()).Where(c => c != null);

	/// <summary>
	/// Console output stays redirected after the test, so everything printed later also lands in
	/// this writer.
	/// </summary>
	static StringWriter Screen () {
		StringWriter screen = new StringWriter();
		System.Console.SetOut(screen);
		return screen;
	}

	// The first tap of a level, away from everything on the road.
	static void StartLevel (string level) {
		Host.Start(level);
		Host.Tap(0, 3);
	}

	[Fact]
	public void SplashTapOpensTheMenu () {
		// Run starts at Splash. The wait lasts 50 frames, then the tap leaves the splash screen.
		Host.Run(new StringReader("wait 1\ntap 0 0\n"));
		Assert.Equal("MS1", Engine.scene);
	}

	[Fact]
	public void MenuSpawnsACarEveryTwoSecondsThatDrivesRight () {
		Host.Start("MS1");
		// 105 frames: exactly one car has spawned, on one of the three lanes.
		Host.Wait(2.1f);
		CarsMovement car = Assert.Single(All<CarsMovement>());
		Assert.Contains(car.transform.position.y, new[] { 2f, 0f, -2f });
		float x = car.transform.position.x;
		Host.Wait(2);
		// Two seconds are 100 frames at 0.05 a frame, so the car gains 5, compared to two
		// decimals.
		Assert.Equal(x + 0.05f * 100, car.transform.position.x, 2);
		Assert.Equal(2, All<CarsMovement>().Count());
	}

	[Fact]
	public void TappingACarOpensItsLevelAndEmptyRoadNothing () {
		foreach ((string kind, string level) in new[] { ("easycar", "GP1"), ("fastcar", "GP2"), ("crazycar", "GP3") }) {
			Host.Start("MS1");
			CarsMovement car = null;
			// Car kinds are picked at random, so spawns are waited out, up to 100 of them, until
			// one of the wanted tag appears.
			for (int i = 0; i < 100 && car == null; i++) {
				Host.Wait(2);
				car = All<CarsMovement>().FirstOrDefault(c => c.gameObject.tag == kind);
			}
			// Empty road: the tap hits no car and the menu stays.
			Host.Tap(-5, 1);
			Assert.Equal("MS1", Engine.scene);
			Host.Tap(car.transform.position.x, car.transform.position.y);
			Assert.Equal(level, Engine.scene);
		}
	}

	[Fact]
	public void EscapeQuitsFromTheMenu () {
		// The first tap leaves the splash screen, and escape held for one frame quits. Run then
		// stops reading, so the last tap is never played and the scene is still MS1.
		Host.Run(new StringReader("tap 0 0\nkey escape 0.02\ntap 0 0\n"));
		Assert.True(Engine.quit);
		Assert.Equal("MS1", Engine.scene);
	}

	[Fact]
	public void FirstTapSwapsTheTitleForTheInstructions () {
		Host.Start("GP1");
		// Five frames, enough for Start to run before the tap.
		Host.Wait(0.1f);
		Assert.True(Get<Canvas>("Title").enabled);
		Assert.False(Get<Canvas>("Instructions").enabled);
		Assert.False(Find("Hint").activeSelf);
		Host.Tap(0, 3);
		Host.Wait(0.02f);
		Assert.False(Get<Canvas>("Title").enabled);
		Assert.True(Get<Canvas>("Instructions").enabled);
		Assert.True(Find("Hint").activeSelf);
	}

	[Fact]
	public void PauseButtonHaltsPlayAndResumesIt () {
		StartLevel("GP1");
		Host.Wait(1);
		// Inside the one-unit pause box at (8, 4.5).
		Host.Tap(8, 4.5f);
		string time = Get<Text>("TIME").text;
		float x = Find("Traffic car").transform.position.x;
		Host.Wait(2);
		Assert.True(Find("PAUSED").activeSelf);
		Assert.False(Get<AudioSource>("Music").isPlaying);
		Assert.Equal(time, Get<Text>("TIME").text);
		Assert.Equal(x, Find("Traffic car").transform.position.x);
		Host.Tap(8, 4.5f);
		// 1.1 seconds, so a full second of countdown passes after the resume.
		Host.Wait(1.1f);
		Assert.False(Find("PAUSED").activeSelf);
		Assert.True(Get<AudioSource>("Music").isPlaying);
		Assert.NotEqual(time, Get<Text>("TIME").text);
		Assert.True(Find("Traffic car").transform.position.x > x);
	}

	[Fact]
	public void EscapeReturnsFromALevelToTheMenu () {
		StartLevel("GP2");
		Host.Key("escape", 0.02f);
		Assert.Equal("MS1", Engine.scene);
	}

	[Fact]
	public void TimeAndDistanceCountDownEachSecond () {
		Host.Start("GP1");
		Host.Wait(0.1f);
		Assert.Equal("TIME: 60s", Get<Text>("TIME").text);
		Assert.Equal("DISTANCE: 300 M", Get<Text>("DISTANCE").text);
		Host.Wait(1);
		Assert.Equal("TIME: 59s", Get<Text>("TIME").text);
		Assert.Equal("DISTANCE: 290 M", Get<Text>("DISTANCE").text);
	}

	[Fact]
	public void PoliceCarRunsInThenTiltSteersXAndArrowsY () {
		StartLevel("GP1");
		Transform police = Find("Police").transform;
		Host.Wait(1);
		Assert.Equal(-3.6f, police.position.x, 3);
		// A tilt past unit length steers no faster.
		Input.acceleration = new Vector3(0, -2, 0);
		Host.Wait(0.5f);
		Input.acceleration = Vector3.zero;
		// 25 frames at speed 5 give 2.5; a tilt of -2 moves exactly as far as a tilt of -1 would.
		Assert.Equal(-3.6f + 5 * 0.5f, police.position.x, 2);
		Host.Key("down", 0.4f);
		// Holding down for 0.4 seconds brings the car to the oil lane at y -2.
		Assert.Equal(-2f, police.position.y, 2);
	}

	[Fact]
	public void FiveSacksWinAndATapOpensTheMenu () {
		StartLevel("GP1");
		Host.Wait(0.7f);
		// Holding up reaches the sack lane at y 2, where the first sack at x -3.6 is collected.
		// The others lie at -1.6, 0.4, 2.4 and 4.4.
		Host.Key("up", 0.3f);
		Assert.True(Get<Renderer>("Sack 1 on").enabled);
		Assert.False(Get<Renderer>("Sack 1 off").enabled);
		Assert.False(Get<Renderer>("Sack 2 on").enabled);
		Assert.False(Find("MISSION COMPLETED").activeSelf);
		// A tilt of -1 drives right through the remaining four sacks within two seconds.
		Input.acceleration = new Vector3(0, -1, 0);
		Host.Wait(2);
		for (int i = 1; i <= 5; i++) Assert.True(Get<Renderer>("Sack " + i + " on").enabled);
		Assert.True(Find("MISSION COMPLETED").activeSelf);
		Assert.True(Get<Text>("Continue").enabled);
		Assert.False(Get<AudioSource>("Music").isPlaying);
		// The text has no space before M here, unlike the running count "300 M".
		Assert.Equal("DISTANCE: 0M", Get<Text>("DISTANCE").text);
		// After a win the pause button pauses nothing: the tap opens the menu.
		Host.Tap(8, 4.5f);
		Assert.Equal("MS1", Engine.scene);
		Assert.Equal(1, PlayerPrefs.GetInt("PAUSA"));
	}

	[Fact]
	public void CrashEndsTheRunAndATapReloadsTheLevel () {
		StringWriter screen = Screen();
		StartLevel("GP2");
		// Holding down for 0.8 seconds reaches the lowest lane, y -4, where GP2's traffic at 0.04
		// a frame catches the car within four seconds.
		Host.Key("down", 0.8f);
		Host.Wait(4);
		Assert.True(Get<Renderer>("Explosion").enabled);
		Assert.True(Find("GAME OVER").activeSelf);
		Assert.True(Get<Text>("Play again").enabled);
		Assert.Contains("(the phone vibrates)", screen.ToString());
		// After a crash the pause button pauses nothing: the tap reloads the level.
		Host.Tap(8, 4.5f);
		Assert.Equal("GP2", Engine.scene);
		Assert.False(Find("GAME OVER").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("PAUSA"));
	}

	[Fact]
	public void OilVibratesAndSlowsTheTrafficCars () {
		StringWriter screen = Screen();
		StartLevel("GP1");
		// Oil lane y -2; the tilt then drives the car right into the oil at x 4.
		Host.Key("down", 0.4f);
		Input.acceleration = new Vector3(0, -1, 0);
		Host.Wait(2);
		Assert.Contains("(the phone vibrates)", screen.ToString());
		// Each traffic car ends at 0.019, down from GP1's 0.02, checked to four decimals.
		Assert.All(All<CarsMovementObstacles>(), car => Assert.Equal(0.019f, car.speed, 4));
	}

	[Fact]
	public void TrafficWaitsForTheTapAndGP3Sways () {
		Host.Start("GP1");
		Transform car = Find("Traffic car").transform;
		Host.Wait(1);
		// Before the first tap the traffic has not moved.
		Assert.Equal(-12f, car.position.x);
		Host.Tap(0, 3);
		Host.Wait(1);
		// 50 frames at 0.02 a frame give 1.
		Assert.Equal(-12f + 0.02f * 50, car.position.x, 3);

		Host.Start("GP3");
		car = Find("Traffic car").transform;
		float lowest = car.position.y;
		// Tracks the lowest y over 150 frames, three seconds.
		for (int i = 0; i < 150; i++) {
			Host.Wait(0.02f);
			lowest = System.Math.Min(lowest, car.position.y);
		}
		// The lowest point is 18 steps of 0.045 below the lane: -4.81. The next check shows the
		// car has risen again.
		Assert.Equal(-4f - 18 * 0.045f, lowest, 3);
		Assert.True(car.position.y > lowest);
	}

	[Fact]
	public void PoliceLightsFlashHalfOfEachSecond () {
		Host.Start("GP1");
		LensFlare flare = Get<LensFlare>("Police lights");
		// 1.3 seconds falls in the lit half of a second; each further 0.5 seconds flips the flare.
		Host.Wait(1.3f);
		Assert.True(flare.enabled);
		Host.Wait(0.5f);
		Assert.False(flare.enabled);
		Host.Wait(0.5f);
		Assert.True(flare.enabled);
	}
}
