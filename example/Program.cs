// Does Unity's and the player's part: builds the scenes the scripts load, runs frames, drives the
// car, delivers triggers where physics would, and presses keys and buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes {
	/// <summary>
	/// Each Step frame is a quarter of a second before scaling, so Step (20) covers 5 s.
	/// PlayerLoop.Frame multiplies it by Time.timeScale, so at timeScale 0 a frame counts no game
	/// time and the car does not move.
	/// </summary>
	public const float FrameSeconds = 0.25f;
	// How fast the host drives the player's car, in units a second.
	public static float speed;
	/// <summary>
	/// Remembers, for each mover and trigger pair, whether the mover stood at or past the trigger
	/// on z after the last frame. A pair's first frame only records its side and fires nothing.
	/// Build clears the map, so pairs from an unloaded scene are dropped.
	/// </summary>
	static Dictionary<(Collider, Collider), bool> ahead = new Dictionary<(Collider, Collider), bool> ();

	/// <summary>
	/// Calling Load runs this static constructor first, so the handler is in place before the first
	/// LoadScene and every scene load builds its objects.
	/// </summary>
	static Scenes () { SceneManager.sceneLoaded += scene => Build (scene.name); }

	public static void Load (string scene) { SceneManager.LoadScene (scene); }

	/// <summary>
	/// Only components on active objects count, so this gives null when none is active, and a
	/// component on an inactive panel is not found.
	/// </summary>
	public static T Find<T> () where T : Component { return Object.FindObjectsOfType<T> ().FirstOrDefault (); }

	// Runs frames; after each the car moves on, and a Player or Traffic collider that crosses
	// another collider along z enters that one's trigger.
	public static void Step (int frames = 1) {
		for (int f = 0; f < frames; f++) {
			PlayerLoop.Frame (FrameSeconds);
			// The car moves after the scripts' frame, by speed times the scaled deltaTime, along
			// its own facing. At speed 40 and timeScale 1 that is 10 units a frame. Scenes without
			// a Player object skip the move.
			GameObject.FindGameObjectWithTag ("Player")?.transform.Translate (0, 0, speed * Time.deltaTime);
			// The collider list is taken once per frame, so objects that scripts create during
			// this loop are first tested in the next frame.
			Collider[] colliders = Object.FindObjectsOfType<Collider> ();
			foreach (Collider mover in colliders.Where (c => c.tag == "Player" || c.tag == "Traffic"))
				foreach (Collider trigger in colliders.Where (c => c.tag != "Player" && c.tag != "Traffic")) {
					// Crossing is judged only along z, in either direction. A Traffic car at z 250
					// with the cleaner moving from 160 to 290 goes from ahead to behind, so the
					// cleaner's trigger fires.
					bool now = mover.transform.position.z >= trigger.transform.position.z;
					// A mover removed earlier in this same loop is still in the array, so the
					// destroyed check keeps it from entering further triggers.
					if (ahead.TryGetValue ((mover, trigger), out bool was) && was != now && !mover.gameObject.destroyed)
						trigger.gameObject.SendMessage ("OnTriggerEnter", mover);
					ahead[(mover, trigger)] = now;
				}
		}
	}

	static GameObject Make (string name, Transform parent = null, float z = 0, bool active = true, string tag = "Untagged") {
		GameObject o = new GameObject (name) { tag = tag };
		// The parent setter keeps the world position, so the parent is set first and localPosition
		// is set after it, which makes z relative to the parent.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3 (0, 0, z);
		// Inactive objects, and all their children, drop out of FindObjectsOfType, so they neither
		// run scripts nor take part in crossings.
		o.SetActive (active);
		return o;
	}

	/// <summary>
	/// The Collider goes on before T so that the object takes part in Step's crossing test. A
	/// Player or Traffic tag makes it a mover, and any other tag makes it a trigger.
	/// </summary>
	static T With<T> (string name, Transform parent = null, float z = 0, bool active = true, string tag = "Untagged") where T : Component, new() {
		GameObject o = Make (name, parent, z, active, tag);
		o.AddComponent<Collider> ();
		return o.AddComponent<T> ();
	}

	static Text Label (string name) { return Make (name).AddComponent<Text> (); }

	/// <summary>
	/// Runs from sceneLoaded after LoadScene has removed every object. Resetting speed makes a
	/// fresh Racing scene start with the car standing still. A name other than the four below gets
	/// only the log line.
	/// </summary>
	static void Build (string scene) {
		Console.WriteLine ("== scene " + scene);
		ahead.Clear ();
		speed = 0;
		if (scene == "Loading") {
			Loading loading = Make ("Loading").AddComponent<Loading> ();
			loading.loading = Make ("LoadingPanel");
			loading.play_panel = Make ("PlayPanel", active: false);
			Make ("BackKey").AddComponent<StartAppBackPlugin> ();
		} else if (scene == "car_selection") {
			carSelection menu = Make ("Menu").AddComponent<carSelection> ();
			menu.play_panel = Make ("PlayPanel");
			menu.car_selection = Make ("CarSelection", active: false);
			menu.car2_unlock = Make ("Car2Unlock", active: false);
			menu.car3_unlock = Make ("Car3Unlock", active: false);
			menu.less_cash = Make ("LessPoints", active: false);
			menu.loading_car = Make ("LoadingCar", active: false);
			menu.finalcash12 = Label ("TotalPoints");
			menu.cash2 = Label ("Car2Points");
			menu.cash3 = Label ("Car3Points");
			menu.lesscash = Label ("LessPointsPoints");
		} else if (scene == "adonly") {
			Make ("Ad").AddComponent<testscript> ();
		} else if (scene == "Racing") {
			BuildRacing ();
		}
	}

	static void BuildRacing () {
		// The car starts at z -10. Its children are placed relative to it and move with it.
		GameObject car = With<RCCCarControllerV2> ("Car", z: -10, tag: "Player").gameObject;
		Make ("Driver", car.transform).AddComponent<Animator> ().gameObject.AddComponent<RunAnimation> ();
		// The cleaner sits 30 units behind the car and is an Untagged trigger, so it fires when a
		// Traffic car falls behind it.
		With<DestroyTraffic> ("TrafficCleaner", car.transform, -30);
		GameObject[] inside = { Make ("Interior", car.transform, active: false) }, cams = { Make ("InteriorCam", car.transform, active: false) };
		GameObject[] bodies = { Make ("Body", car.transform) };
		GameObject chase = Make ("ChaseCam", car.transform), mirror = Make ("MirrorCam", car.transform, active: false);
		GameObject views = Make ("Views");
		pressure p = views.AddComponent<pressure> ();
		change c = views.AddComponent<change> ();
		// Each pair of assignments gives pressure and change the same arrays and objects, so a
		// view switch made by one script is seen by the other.
		p.car_inside = c.car_inside = inside;
		p.CarCam = c.CarCam = cams;
		p.Carbody = c.Carbody = bodies;
		p.RccCarCam = c.RccCarCam = chase;
		p.LeftRareCam = c.LeftRareCam = mirror;

		test steering = Make ("Steering").AddComponent<test> ();
		steering.rotation = Make ("SteeringChoice", active: false);
		steering.game = Make ("InGame", active: false);
		steering.car = car;
		Timee clock = Make ("Clock").AddComponent<Timee> ();
		// The clock and the steering choice share one in-game panel object.
		clock.InGame = steering.game;
		clock.GameOver = Make ("GameOver", active: false);
		// PausePanel and ResumeGame are one object, and it starts shown.
		clock.PausePanel = clock.ResumeGame = Make ("PausePanel");
		clock.text = Label ("Timer");
		clock.cash12 = Label ("Points");
		clock.distance = Label ("Distance");
		clock.finalcash12 = Label ("FinalPoints");
		clock.finaldistance = Label ("FinalDistance");

		// C1 starts the road; the other pieces wait inactive, out of the way, until the cycle clones them.
		GameObject[] ways = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			// Piece i is placed at z -1000 times i: C1 at 0 and C8 at -7000. Only C1 is active, so
			// the others and their checkpoints stay out of finds and crossings.
			ways[i] = With<Waygenerator> ("C" + (i + 1), z: -1000 * i, active: i == 0).gameObject;
			// Each checkpoint sits 150 ahead of its piece, so C1's checkpoint is at world z 150.
			With<NextCheckpoint> ("Checkpoint", ways[i].transform, 150);
		}
		// Only C1 holds the array of all eight pieces.
		ways[0].GetComponent<Waygenerator> ().Ways = ways;
		// The crash trigger is a child of the barrier at world z 400. The barrier has no collider
		// of its own.
		With<GameController> ("Crash", Make ("Barrier", z: 400).transform);

		// The traffic prefab waits far behind at z -5000 and is tagged Traffic, so it is a mover.
		// It stays active, so it is counted in every find of Trafficcarforward.
		GameObject traffic = With<Trafficcarforward> ("TrafficCar", z: -5000, tag: "Traffic").gameObject;
		Make ("Tyre", traffic.transform).AddComponent<TrafficTyre> ();
		Make ("TrafficSpawner").AddComponent<Checkpoint> ().car = new[] { traffic };
		Make ("Scenery").AddComponent<MeshCombiner> ();
	}
}

static class Program {
	static void Say (string what) { Console.WriteLine ("   " + what); }

	/// <summary>
	/// Walks through the screens in order: Loading, car selection, adonly, Racing, then back to
	/// Loading.
	/// </summary>
	static void Main () {
		Scenes.Load ("Loading");
		Loading loading = Scenes.Find<Loading> ();
		Scenes.Step (20);
		Say ("after 5 s, play panel open: " + loading.play_panel.activeSelf);
		Scenes.Step (4);
		Say ("after 6 s, play panel open: " + loading.play_panel.activeSelf + "; Play");
		loading.play ();

		// The menu is looked up after play, because play has loaded car_selection.
		carSelection menu = Scenes.Find<carSelection> ();
		// One frame lets the menu's Awake and Start run before its labels are read.
		Scenes.Step ();
		Say ("points: " + menu.finalcash12.text + ", car 2 " + menu.cash2.text + ", car 3 " + menu.cash3.text);
		menu.play_game ();
		Say ("car selection open: " + menu.car_selection.activeSelf + "; car 2");
		menu.car2_select ();
		Say ("car 2 unlock dialog open: " + menu.car2_unlock.activeSelf + "; unlock");
		menu.car2_unlock_request ();
		Say ("less-points dialog open: " + menu.less_cash.activeSelf + "; OK");
		menu.less_cash_ok ();
		Say ("car selection open: " + menu.car_selection.activeSelf + "; car 1");
		menu.car1_select ();

		// Five frames take adonly through its one-second wait and into Racing.
		Scenes.Step (5);
		test steering = Scenes.Find<test> ();
		Timee clock = Scenes.Find<Timee> ();
		pressure views = Scenes.Find<pressure> ();
		Say ("steering choice shown: " + steering.rotation.activeSelf + ", timeScale " + Time.timeScale);
		// Eight frames are 2 s of host time. While the steering choice is shown the scale is 0, so
		// the timer should not move.
		Scenes.Step (8);
		Say ("2 s later, timer still " + clock.text.text + "; control");
		steering.control ();
		Scenes.Step ();
		Say ("timeScale " + Time.timeScale + ", game panel " + steering.game.activeSelf + ", view: " + View (views));
		views.GetComponent<change> ().camera_change ();
		Say ("camera button, view: " + View (views));
		views.GetComponent<change> ().camera_change ();
		Say ("camera button, view: " + View (views));
		Animator driver = Scenes.Find<Animator> ();
		// Input.EndFrame clears keys, so a press reads as down only in the next frame, and a
		// release reads as up only in the frame after that.
		foreach (KeyCode key in new[] { KeyCode.A, KeyCode.D }) {
			Input.Press (key);
			Scenes.Step ();
			Say (key + " down, driver plays " + driver.playing);
			Input.Release (key);
			Scenes.Step ();
			Say (key + " up, driver plays " + driver.playing);
		}

		// The barrier is fetched while it still exists; its destroyed flag is reported as the car
		// passes z 400.
		GameObject barrier = Scenes.Find<GameController> ().transform.parent.gameObject;
		Scenes.speed = 40;
		int pieces = 0, cars = 0;
		// The loop ends once the car is past z 3100, which at 10 units a frame takes about 311
		// frames.
		while (Scenes.Find<RCCCarControllerV2> ().transform.position.z < 3100) {
			Scenes.Step ();
			// Only clones end in "(Clone)", so the original pieces C1 to C8 are left out. A higher
			// count means a new piece has spawned, and the piece with the largest z is the one
			// furthest ahead.
			Waygenerator[] road = Object.FindObjectsOfType<Waygenerator> ().Where (w => w.gameObject.name.EndsWith ("(Clone)")).ToArray ();
			if (road.Length > pieces) {
				pieces = road.Length;
				Waygenerator last = road.OrderBy (w => w.transform.position.z).Last ();
				Say ("road: " + last.gameObject.name + " spawned at z " + last.transform.position.z + "; timer " + clock.text.text +
					", points " + clock.cash12.text + ", distance " + clock.distance.text + ", barrier removed: " + barrier.destroyed);
			}
			// One is subtracted for the prefab, which is active and carries Trafficcarforward too.
			int traffic = Object.FindObjectsOfType<Trafficcarforward> ().Length - 1;
			if (traffic != cars) Say ("traffic cars on the road: " + (cars = traffic));
		}

		clock.pause ();
		Say ("paused: pause panel " + clock.PausePanel.activeSelf + ", timeScale " + Time.timeScale + "; resume");
		clock.resume ();
		Say ("resumed: pause panel " + clock.PausePanel.activeSelf + ", timeScale " + Time.timeScale);
		// With the car stopped, frames run until the clock shows its game over panel.
		Scenes.speed = 0;
		while (!clock.GameOver.activeSelf) Scenes.Step ();
		Say ("game over: points " + clock.finalcash12.text + ", distance " + clock.finaldistance.text + ", timeScale " + Time.timeScale + "; main menu");
		clock.mainmenu ();

		// mainmenu has loaded Loading. This frame starts its scripts, and the Escape release is
		// read in the next frame.
		Scenes.Step ();
		Input.Release (KeyCode.Escape);
		Scenes.Step ();
		Say ("Escape: quit asked " + Application.quitRequested);
	}

	/// <summary>
	/// The interior camera being on stands for the interior view, and anything else counts as the
	/// chase view.
	/// </summary>
	static string View (pressure views) { return views.CarCam[0].activeSelf ? "interior" : "chase"; }
}
