/*
 * Drives the game's scenes through the example host and checks what a player would see. Each test
 * loads a scene with Scenes.Load, advances it with Scenes.Step, calls the methods that buttons
 * would call, and asserts panels, labels, PlayerPrefs, Time.timeScale or the active scene. Race
 * and DriveTo put the racing scene into a running state and move the car. Tests first set the
 * values they depend on, such as timeScale, saved points or unlock flags, because these carry over
 * from earlier tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The player loop, the scripts' statics and PlayerPrefs are shared.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test loads its scene through the example's scene code and runs it with the player loop.
public class GameTests {
	static string Active { get { return SceneManager.GetActiveScene ().name; } }

	// Loads Racing and picks on-screen control, so the race runs.
	static Timee Race () {
		Scenes.Load ("Racing");
		// The first frame starts the steering script, which shows the choice and holds timeScale
		// at 0. The second frame, after the choice, puts timeScale back to 1.
		Scenes.Step ();
		Scenes.Find<test> ().control ();
		Scenes.Step ();
		return Scenes.Find<Timee> ();
	}

	static Transform Player { get { return GameObject.FindGameObjectWithTag ("Player").transform; } }

	/// <summary>
	/// At speed 40 and timeScale 1 the car moves 10 units a frame. From z -10, DriveTo (150) stops
	/// after 17 frames at z 160, the first position past the target. The 1000-frame cap ends the
	/// loop even if the car never gets there.
	/// </summary>
	static void DriveTo (float z) {
		Scenes.speed = 40;
		for (int i = 0; i < 1000 && Player.position.z <= z; i++) Scenes.Step ();
	}

	// Which of interior, interior camera, mirror, body and chase camera are on.
	static string View (pressure views) {
		// For example, "11100" is the interior view and "00011" is the chase view with the body.
		GameObject[] parts = { views.car_inside[0], views.CarCam[0], views.LeftRareCam, views.Carbody[0], views.RccCarCam };
		return string.Concat (parts.Select (part => part.activeSelf ? "1" : "0"));
	}

	[Fact]
	public void LoadingOpensThePlayPanelAfterSixScaledSecondsThenPlaysOrQuits () {
		// Starting at 0 fixes how much time the first frame adds, whatever an earlier test left
		// behind.
		Time.timeScale = 0;
		Scenes.Load ("Loading");
		Loading loading = Scenes.Find<Loading> ();
		Scenes.Step (24); // the first frame ran at timeScale 0: 5.75 s
		Assert.False (loading.play_panel.activeSelf);
		// Six seconds is 24 frames, but the first frame added nothing, so the 25th frame is the
		// one that reaches 6 s.
		Scenes.Step ();
		Assert.True (loading.play_panel.activeSelf && !loading.loading.activeSelf);
		// quitRequested is static and may already be set by another test.
		Application.quitRequested = false;
		loading.exit_app ();
		Assert.True (Application.quitRequested);
		loading.play ();
		Assert.Equal ("car_selection", Active);
	}

	[Fact]
	public void EscapeOnTheBackPluginAsksToQuit () {
		Scenes.Load ("Loading");
		Application.quitRequested = false;
		Scenes.Step ();
		Assert.False (Application.quitRequested);
		// Escape reads as released only during the next frame.
		Input.Release (KeyCode.Escape);
		Scenes.Step ();
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void CarSelectionShowsSavedPointsSwapsPanelsAndCarOneLoadsAdonly () {
		// The total is saved before loading, so the menu's Start reads it.
		PlayerPrefs.SetInt ("PlayerTotalCash", 1234);
		Scenes.Load ("car_selection");
		carSelection menu = Scenes.Find<carSelection> ();
		Scenes.Step ();
		// The total is shown bare, and the three other labels add " Points".
		Assert.Equal (new[] { "1234", "1234 Points", "1234 Points", "1234 Points" }, new[] { menu.finalcash12.text, menu.cash2.text, menu.cash3.text, menu.lesscash.text });
		menu.play_game ();
		Assert.True (menu.car_selection.activeSelf && !menu.play_panel.activeSelf);
		menu.car_select_exit ();
		Assert.True (!menu.car_selection.activeSelf && menu.play_panel.activeSelf);
		menu.car1_select ();
		Assert.Equal ("adonly", Active);
	}

	[Fact]
	public void CarTwoUnlocksWithTenThousandPointsAndThenLoadsAtOnce () {
		// Unlock flags persist between tests in PlayerPrefs, so the car is locked again here.
		PlayerPrefs.SetInt ("Car2Unlock", 0);
		// 9999 is one point short of the 10000 that car 2 costs.
		PlayerPrefs.SetInt ("PlayerTotalCash", 9999);
		Scenes.Load ("car_selection");
		carSelection menu = Scenes.Find<carSelection> ();
		menu.play_game ();
		menu.car2_select ();
		Assert.True (menu.car2_unlock.activeSelf && !menu.car_selection.activeSelf);
		menu.car2_unlock_request ();
		Assert.True (menu.less_cash.activeSelf && !menu.car2_unlock.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("Car2Unlock"));
		menu.less_cash_ok ();
		Assert.True (menu.car_selection.activeSelf && !menu.less_cash.activeSelf);
		// Exactly 10000 is enough, so the price check is inclusive.
		PlayerPrefs.SetInt ("PlayerTotalCash", 10000);
		menu.car2_unlock_request ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Car2Unlock"));
		Assert.Equal ("adonly", Active);

		// With the flag saved as 1, car 2 loads adonly straight away with no dialog.
		Scenes.Load ("car_selection");
		Scenes.Find<carSelection> ().car2_select ();
		Assert.Equal ("adonly", Active);
	}

	[Fact]
	public void CarThreeNeedsFiftyThousandPointsAndExitReturnsToTheSelection () {
		PlayerPrefs.SetInt ("Car3Unlock", 0);
		PlayerPrefs.SetInt ("PlayerTotalCash", 49999);
		Scenes.Load ("car_selection");
		carSelection menu = Scenes.Find<carSelection> ();
		// Car 3's dialog opens even when the selection panel was never shown.
		menu.car3_select ();
		Assert.True (menu.car3_unlock.activeSelf);
		menu.car_unlock_exit ();
		Assert.True (menu.car_selection.activeSelf && !menu.car3_unlock.activeSelf);
		menu.car3_select ();
		menu.car3_unlock_request ();
		Assert.True (menu.less_cash.activeSelf && !menu.car3_unlock.activeSelf);
		// Exactly 50000 unlocks car 3.
		PlayerPrefs.SetInt ("PlayerTotalCash", 50000);
		menu.car3_unlock_request ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Car3Unlock"));
		Assert.Equal ("adonly", Active);
	}

	[Fact]
	public void AdonlyLoadsRacingAfterOneSecond () {
		Time.timeScale = 0;
		Scenes.Load ("adonly");
		// As in the Loading test, the first frame adds no time, so four frames reach 0.75 s and
		// the fifth reaches 1 s.
		Scenes.Step (4);
		Assert.Equal ("adonly", Active);
		Scenes.Step ();
		Assert.Equal ("Racing", Active);
	}

	[Fact]
	public void TheRaceStaysPausedUntilASteeringChoice () {
		Scenes.Load ("Racing");
		Scenes.Step ();
		test steering = Scenes.Find<test> ();
		Assert.True (steering.rotation.activeSelf);
		// Setting 1 here shows that the steering script puts the scale back to 0 on every frame
		// while the choice is open.
		Time.timeScale = 1;
		Scenes.Step ();
		Assert.Equal (0f, Time.timeScale);
		steering.tilt ();
		RCCCarControllerV2 car = steering.car.GetComponent<RCCCarControllerV2> ();
		Assert.True (car.useAccelerometerForSteer && !car.steeringWheelControl);
		Assert.True (steering.game.activeSelf && !steering.rotation.activeSelf);
		Scenes.Step ();
		Assert.Equal (1f, Time.timeScale);
		// The race starts in the interior view.
		Assert.Equal ("11100", View (Scenes.Find<pressure> ()));
		steering.control ();
		Assert.False (car.useAccelerometerForSteer || car.steeringWheelControl);
	}

	[Fact]
	public void TheCameraButtonAlternatesAndPressureFlagsSwitchOnce () {
		Race ();
		pressure views = Scenes.Find<pressure> ();
		views.GetComponent<change> ().camera_change ();
		Assert.Equal ("00011", View (views));
		views.GetComponent<change> ().camera_change ();
		Assert.Equal ("11100", View (views));
		// The flags are statics. One frame acts on them, switching to the chase view, or to the
		// interior view when interior_flag is also set, and then clears them.
		pressure.flag = true;
		Scenes.Step ();
		Assert.Equal ("00011", View (views));
		Assert.False (pressure.flag);
		pressure.flag = pressure.interior_flag = true;
		Scenes.Step ();
		Assert.Equal ("11100", View (views));
		Assert.False (pressure.flag || pressure.interior_flag);
	}

	[Fact]
	public void CheckpointsRefillTheClockAndTimeOutEndsTheRace () {
		PlayerPrefs.SetInt ("PlayerTotalCash", 500);
		Timee clock = Race ();
		Assert.InRange (Timee.timeLeft, 49, 50);
		// Driving past the checkpoint at z 150 adds 100 points to the race and saves the total at
		// once, so 500 becomes 600.
		DriveTo (150);
		Scenes.speed = 0;
		Scenes.Step (2);
		Assert.InRange (Timee.timeLeft, 39, 40);
		Assert.Equal ("100", clock.cash12.text);
		Assert.Equal (600, PlayerPrefs.GetInt ("PlayerTotalCash"));
		// 200 frames are 50 s, which is longer than the time left.
		for (int i = 0; i < 200 && !clock.GameOver.activeSelf; i++) Scenes.Step ();
		Assert.True (clock.GameOver.activeSelf && !clock.InGame.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal ("100", clock.finalcash12.text);
		Assert.Equal (Timee.total_distance + " m", clock.finaldistance.text);
		// Game over shows the race's points but does not add them to the saved total a second
		// time.
		Assert.Equal (600, PlayerPrefs.GetInt ("PlayerTotalCash"));
	}

	[Fact]
	public void PauseResumePlayAgainAndMainMenu () {
		Timee clock = Race ();
		clock.pause ();
		Assert.Equal (0f, Time.timeScale);
		Assert.True (clock.PausePanel.activeSelf && !clock.InGame.activeSelf);
		clock.resume ();
		Assert.Equal (1f, Time.timeScale);
		Assert.True (!clock.PausePanel.activeSelf && clock.InGame.activeSelf);
		Timee.timeLeft = 3;
		// Reloading Racing resets the timer to about 50 s, however little was left before.
		clock.playagain ();
		Assert.Equal ("Racing", Active);
		Scenes.Step ();
		Assert.InRange (Timee.timeLeft, 49, 50);
		Scenes.Find<Timee> ().mainmenu ();
		Assert.Equal ("Loading", Active);
	}

	[Fact]
	public void EnteringRoadPiecesClonesTheNextAheadInACycle () {
		Race ();
		// The expected z values record the spacing the road generator produced when it cloned the
		// next pieces in the cycle.
		DriveTo (3080);
		var road = Object.FindObjectsOfType<Waygenerator> ().Where (w => w.gameObject.name.EndsWith ("(Clone)"))
			.Select (w => w.gameObject.name + " " + w.transform.position.z);
		Assert.Equal (new[] { "C2(Clone) 300", "C3(Clone) 600", "C4(Clone) 900", "C5(Clone) 1400", "C6(Clone) 1570",
			"C7(Clone) 1870", "C8(Clone) 2470", "C2(Clone) 2770", "C2(Clone) 3070", "C3(Clone) 3370" }, road);

		Scenes.Load ("Racing");
		Scenes.Step ();
		// A new Racing scene resets the generator's static counter and points WaysStatic at the
		// new scene's pieces.
		Assert.Equal (0, Waygenerator.counter);
		Assert.Same (Scenes.Find<Waygenerator> ().Ways, Waygenerator.WaysStatic);
	}

	[Fact]
	public void TrafficSpawnsAheadMovesAndFallsBehindIntoTheCleaner () {
		Race ();
		DriveTo (190);
		Scenes.speed = 0;
		Scenes.Step ();
		Trafficcarforward[] traffic = Object.FindObjectsOfType<Trafficcarforward> ();
		Assert.Equal (2, traffic.Length); // the prefab and one clone
		Transform car = traffic[1].transform;
		// The spawned car appears at z 250, 60 ahead of the car stopped near 190, and the
		// spawner's next position becomes 400.
		Assert.Equal ((0f, 34f, 250f), (car.position.x, car.position.y, car.position.z));
		Assert.Equal (400, Scenes.Find<Checkpoint> ().LastPosition);
		Scenes.Step ();
		// One frame moves the traffic car 1 unit forward.
		Assert.Equal (251, car.position.z, 3);
		// The cleaner leaves the player's car alone.
		Scenes.Find<DestroyTraffic> ().OnTriggerEnter (Player.GetComponent<Collider> ());
		Assert.False (Player.gameObject.destroyed);
		// On the way to 320 the cleaner, 30 units behind the car, passes the traffic car near 251,
		// and the cleaner's trigger removes it.
		DriveTo (320);
		Assert.True (car.gameObject.destroyed);
	}

	[Fact]
	public void TrafficIsRemovedAfterFiftySecondsUnlessTheGameIsOver () {
		Race ();
		// A large time left keeps the race from ending during the 50 s wait.
		Timee.timeLeft = 1000;
		Checkpoint spawner = Scenes.Find<Checkpoint> ();
		// Putting the last position behind the car makes the next frame spawn one traffic car.
		spawner.LastPosition = -300;
		Scenes.Step ();
		GameObject car = Object.FindObjectsOfType<Trafficcarforward> ()[1].gameObject;
		// The car was spawned during the frame above. Together with these 198 frames that is 199
		// frames, or 49.75 s, so it is still there, and the next frame reaches 50 s.
		Scenes.Step (198);
		Assert.False (car.destroyed);
		Scenes.Step ();
		Assert.True (car.destroyed);

		// Once the game is over, a newly spawned car gets no removal timer, so it outlasts 250
		// frames, which are 62.5 s.
		spawner.isgameOver = true;
		spawner.LastPosition = -300;
		Scenes.Step ();
		car = Object.FindObjectsOfType<Trafficcarforward> ()[1].gameObject;
		Scenes.Step (250);
		Assert.False (car.destroyed);
	}

	[Fact]
	public void TheCrashTriggerRemovesItsParentOnlyForThePlayer () {
		Race ();
		GameController crash = Scenes.Find<GameController> ();
		GameObject barrier = crash.transform.parent.gameObject;
		// A traffic collider entering the crash trigger leaves the barrier in place.
		crash.OnTriggerEnter (Object.FindObjectsOfType<Trafficcarforward> ()[0].GetComponent<Collider> ());
		Assert.False (barrier.destroyed);
		// When the player crosses z 400 the barrier is removed, and its crash child is removed
		// with it.
		DriveTo (400);
		Assert.True (barrier.destroyed && crash.gameObject.destroyed);
	}

	[Fact]
	public void AAndDPlayTheDriversClipsDownAndUp () {
		Race ();
		Animator driver = Scenes.Find<Animator> ();
		var played = new[] { KeyCode.A, KeyCode.D }.SelectMany (key => {
			Input.Press (key);
			Scenes.Step ();
			string down = driver.playing;
			Input.Release (key);
			Scenes.Step ();
			return new[] { down, driver.playing };
		}).ToArray ();
		// A down plays "Take 001 2" and A up plays "Take 001". D down plays "Take 001 3" and D up
		// plays "Take 001 1".
		Assert.Equal (new[] { "Take 001 2", "Take 001", "Take 001 3", "Take 001 1" }, played);
	}
}
