/*
 * Each test resets the shared static game state in the constructor, sends console output to a
 * StringWriter and calls Program.Start. It then drives scenes with text commands such as "click
 * X", "wait N", "enter Trigger Vehicle" or "tilt A" through Program.Execute. Assertions read
 * objects found by name and the captured log. Capture slices the log so a check sees only what its
 * own commands printed. UnlockAllPaid, Drive, Complete and Next build on Run, so later tests can
 * reach a running or finished level in one line. All tests share static state, so parallel runs
 * are disabled for the assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using SelteMex;
using TorlaRa;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh process state and drives the example's scenes through its commands,
/// as the host does. Names M1..M8 and G1..G14 are the jobs of JOBS.md.
/// </summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// Holds every line printed since the constructor redirected the console. The whole-log checks
	/// in M1 read it directly; everything else reads slices of it through Capture.
	/// </summary>
	private readonly StringWriter output = new StringWriter();
	/// <summary>
	/// Saved before SetOut replaces the console writer, so Dispose can put the runner's writer back
	/// after the test.
	/// </summary>
	private readonly TextWriter console = Console.Out;

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs once per test. All resets and the
	/// output redirect come before Program.Start, so startup output such as configAds and the
	/// notification lands in the captured log.
	/// </summary>
	public GameTests()
	{
		// Clears saved progress, so values such as unlockLevel and ACT_CurrentLevel from an
		// earlier test cannot open levels or pick the current level in this one.
		PlayerPrefs.values.Clear();
		// The chained assignment sets all four static flags to false in one statement.
		MelrovikAds.melrovikAdsSdk_initialized = MelrovikAds.adsRemoved = UtilsPelderixSdk.isDebugOn = AndroidInAppPurchases.paying = false;
		MyGameConstants.ads = 0;
		// The field is private and static, so it is reached by reflection. Without this reset, its
		// value from a previous test would carry into this one.
		typeof(SelteMexInitializer).GetField("isAppLaunch", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		// Zeroes the tilt, so a "tilt" command from the plane tests does not carry into the next
		// test's calibration.
		Input.acceleration = new Vector3();
		Console.SetOut(output);
		Program.Start();
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	private string Capture(Action action)
	{
		// Takes the log length before the action, so Substring returns only the new text. For
		// example, 120 characters before and 30 written by the action gives back just those 30.
		int start = output.ToString().Length;
		action();
		return output.ToString().Substring(start);
	}

	private string Run(params string[] commands)
	{
		// Runs every command in order inside one Capture, so the returned log covers the whole
		// sequence.
		return Capture(() => Array.ForEach(commands, Program.Execute));
	}

	private static GameObject Get(string name) { return Program.Find(name); }
	private static T Get<T>(string name) { return Get(name).GetComponent<T>(); }
	/// <summary>
	/// Uses activeInHierarchy, so an object whose parent is hidden counts as inactive even if its
	/// own flag is set.
	/// </summary>
	private static bool Active(string name) { return Get(name).activeInHierarchy; }
	/// <summary>
	/// Counts lines, not occurrences. A line is counted once even if the text appears in it twice.
	/// </summary>
	private static int Count(string log, string text) { return log.Split('\n').Count(line => line.Contains(text)); }

	private static void AssertNear(Vector3 expected, Vector3 actual)
	{
		// Compares positions within a distance of 0.01, and the message prints both vectors when
		// the check fails.
		Assert.True(System.Numerics.Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
	}

	/// <summary>Every level opens through the Unlock All purchase, set to pay by the test itself.</summary>
	private void UnlockAllPaid()
	{
		// Purchases succeed only while this flag is true. It is cleared right after, so later
		// purchase clicks in the same test fail as in the unpaid case of M7.
		AndroidInAppPurchases.paying = true;
		Run("click Play", "click Unlock All", "click Back");
		AndroidInAppPurchases.paying = false;
	}

	private string Drive(int levelButton)
	{
		// The wait of 1 lets the loading frames pass and the objective appear. OK restores normal
		// time, and 0.3 is longer than the 0.2 that G2 shows the ignition button needs to appear.
		return Run("click Play", "click Level " + levelButton, "wait 1", "click OK", "wait 0.3", "click Start Engine");
	}

	private string Complete(string vehicle)
	{
		// Each stop needs about 3.3 s of standing; G5 reads a fill of about 0.3 after 1 s. So 3.5
		// s fills the bar, and the second stop finishes the level.
		return Run("enter Stop_1 " + vehicle, "wait 3.5", "enter Stop_2 " + vehicle, "wait 3.5");
	}

	private string Next(string vehicle)
	{
		// Starts from the Level Complete dialog and repeats the Drive start sequence for the
		// following level, then finishes it.
		return Run("click Next", "wait 1", "click OK", "wait 0.3", "click Start Engine") + Complete(vehicle);
	}

	/// <summary>Builds the menu as the example does, with the ad settings changed.</summary>
	private string ReloadMenu(Action<SelteMexInitializer> change)
	{
		// The old build is captured before the entry is replaced, so the new lambda calls it
		// instead of itself. A second call in the same test wraps the first, so both changes
		// apply.
		Action build = Engine.scenes[0].build;
		Engine.scenes[0] = ("Main_Menu", () => { build(); change(UnityEngine.Object.FindObjectOfType<SelteMexInitializer>()); });
		// Reloads the menu scene with the wrapped build, so the change is applied to the menu's
		// ads component before the captured output is produced.
		return Capture(() => Engine.Load("Main_Menu"));
	}

	[Fact]
	public void M1_MenuShowsLoadingConfiguresAdsAndSchedulesTheNotification()
	{
		Assert.True(Active("Frame_1"));
		// The first frame shows for at most 0.2 s. After 0.7 s more, the whole Loading screen is
		// gone.
		Run("wait 0.2");
		Assert.False(Active("Frame_1"));
		Assert.True(Active("Frame_2"));
		Run("wait 0.7");
		Assert.False(Active("Loading"));
		string log = output.ToString();
		Assert.Contains("configAds(False, com.example.drivinggame, Driving Game, 1.0, brand TL, orientation 0,", log);
		Assert.Contains("Ads: init(null)", log);
		Assert.Contains("getBanner(MainMenu, 0, True)", log);
		Assert.Contains("getInterestitial(MainMenu)", log);
		Assert.Contains("logScreen(MainMenu)", log);
		// 86400000 ms is one day. The same value appears twice in the call, once for the first
		// delay and once for the repeat.
		Assert.Contains("SetRepeatingNotification(1, 86400000, Driving Game, Your cargo is waiting, Your cargo is waiting, 86400000, 1, 1, 1, app_icon, app_icon, 16729156,", log);
		Assert.True(Active("Remove Ads"));
	}

	[Fact]
	public void M1_ReturningToTheMenuAsksTheBackToMenuInterstitialOnly()
	{
		string log = Run("click Play", "click Level 1", "wait 1", "key escape", "click Main Menu");
		Assert.Equal("Main_Menu", Engine.sceneName);
		Assert.Contains("getInterestitial(BackToMenu)", log);
		Assert.DoesNotContain("getInterestitial(MainMenu)", log);
		Assert.DoesNotContain("configAds", log);
	}

	[Fact]
	public void M1_BrandNoneOnlyLogsDebugNotifiesIn120SecondsAndNoTextSchedulesNone()
	{
		UtilsPelderixSdk.isDebugOn = true;
		// Brand is cleared first, so the later Null check shows that brand None leaves AdIDs.Brand
		// unset.
		AdIDs.Brand = null;
		string log = ReloadMenu(ads => ads.Brand = SelteMexInitializer.BrandEnum.None);
		Assert.Contains("Brand Not Set", log);
		Assert.Null(AdIDs.Brand);
		// With debug on, the interval drops to 120000 ms (120 s) and the text is replaced by the
		// debug message.
		Assert.Contains("SetRepeatingNotification(1, 120000, Driving Game, TEST NOTIFICATION. DEBUG MODE IS ON., TEST NOTIFICATION. DEBUG MODE IS ON., 120000,", log);
		// This reload wraps the first, so brand None and the empty text both apply. No
		// notification is scheduled.
		Assert.DoesNotContain("SetRepeatingNotification", ReloadMenu(ads => ads.NotificationText = ""));
	}

	[Fact]
	public void M2_EscapeAsksTheExitAdOnTheMenuAndLeavesLevelSelection()
	{
		Assert.Contains("getExitAd(MainMenu)", Run("key escape"));
		// On level selection, escape goes back to the main menu without asking for an exit ad.
		Assert.DoesNotContain("getExitAd", Run("click Play", "key escape"));
		Assert.True(Active("Main Menu"));
		Assert.False(Active("Level Selection"));
	}

	[Fact]
	public void M3_ArrowTogglesThePanel()
	{
		// Each click swaps the arrow sprite and sets one of the two Animator bools while clearing
		// the other. The third click returns to pop_up.
		Animator panel = Get<Animator>("Panel");
		Run("click Arrow");
		Assert.Equal("arrow_down", Get<Image>("Arrow Icon").sprite.name);
		Assert.True(panel.bools["pop_up"]);
		Assert.False(panel.bools["pop_down"]);
		Run("click Arrow");
		Assert.Equal("arrow_up", Get<Image>("Arrow Icon").sprite.name);
		Assert.True(panel.bools["pop_down"]);
		Assert.False(panel.bools["pop_up"]);
		Run("click Arrow");
		Assert.True(panel.bools["pop_up"]);
	}

	[Fact]
	public void M4_RateUsAndMoreAppsOpenThroughTheSdk()
	{
		string log = Run("click Rate Us", "click More Apps");
		Assert.Contains("logScreen(Rate us Cliked)", log);
		Assert.Contains("RateApp()", log);
		Assert.Contains("logScreen(More apps Clicked)", log);
		Assert.Contains("OpenMoreApps()", log);
	}

	[Fact]
	public void M5_PlayOpensTheUnlockedLevelsAndBackReturns()
	{
		Run("click Play");
		Assert.True(Get<Button>("Level 1").interactable);
		Assert.False(Get("Level 1").transform.Find("Lock").gameObject.activeSelf);
		Assert.False(Get<Button>("Level 2").interactable);
		Assert.True(Active("Unlock All"));
		Run("click Back");
		Assert.True(Active("Main Menu"));
		Assert.False(Active("Level Selection"));
	}

	[Fact]
	public void M6_LevelButtonSavesAndPlaysItsLevel()
	{
		UnlockAllPaid();
		Run("click Play", "click Level 3");
		Assert.Equal(3, PlayerPrefs.GetInt("ACT_CurrentLevel"));
		Assert.Equal("GamePlay", Engine.sceneName);
		Assert.True(Active("Level_3"));
		Assert.False(Active("Level_1"));
	}

	[Fact]
	public void M7_PurchasesChangeNothingUnpaidAndOpenEverythingPaid()
	{
		Assert.Contains("remove_ads was not bought", Run("click Remove Ads", "click Play", "click Unlock All"));
		Assert.True(Active("Unlock All"));
		Assert.False(Get<Button>("Level 2").interactable);
		AndroidInAppPurchases.paying = true;
		Run("click Unlock All", "click Back", "click Remove Ads");
		Assert.True(Get<Button>("Level 10").interactable);
		Assert.False(Active("Remove Ads"));
		// With ads removed, the pause and back-to-menu interstitials are refused and logged, and
		// the bought items stay hidden after the menu reloads.
		string log = Run("click Play", "click Level 1", "wait 1", "key escape", "click Main Menu", "click Play");
		Assert.Contains("no interstitial Pause: ads removed", log);
		Assert.Contains("no interstitial BackToMenu: ads removed", log);
		Assert.False(Active("Remove Ads"));
		Assert.False(Active("Unlock All"));
	}

	[Fact]
	public void M8_PauseResumeAndQuitReachTheSdk()
	{
		string log = Run("pause", "resume");
		// Exactly two lines each are expected for pause and for resume.
		Assert.Equal(2, Count(log, "onApplicationPause(True)"));
		Assert.Equal(2, Count(log, "onApplicationPause(False)"));
		// Main reads commands from standard input, and the quit line lets it return so Capture can
		// finish.
		Console.SetIn(new StringReader("quit\n"));
		Assert.Contains("onApplicationQuit()", Capture(Program.Main));
	}

	[Fact]
	public void G1_LevelStartsWithItsVehiclesStopAndObjective()
	{
		UnlockAllPaid();
		string log = Run("click Play", "click Level 2");
		Assert.True(Active("Frame_1"));
		Assert.True(Active("Level_2"));
		Assert.False(Active("Level_1"));
		Assert.True(Active("Truck"));
		Assert.False(Active("Cargo"));
		Assert.False(Active("C130"));
		Assert.True(Active("Big Collider"));
		Assert.False(Active("Small Collider"));
		Assert.False(Get<Rigidbody>("Trailer").isKinematic);
		Assert.True(Active("Sample Tank"));
		Assert.Contains("Jack: Animation.Play(Jack_Idle)", log);
		AssertNear(Get("StartPoint_1").transform.position, Get("Truck").transform.position);
		Assert.True(Active("Stop_1"));
		Assert.False(Active("Stop_2"));
		Run("wait 1");
		Assert.Equal("Level 2: take the tank truck to both stops.", Get<Text>("Objective Text").text);
		// While the objective is shown, time runs at 0.001, so the scene is nearly frozen until
		// OK.
		Assert.Equal(0.001f, Time.timeScale);
	}

	[Fact]
	public void G2_OkRestoresTimeThenShowsTheIgnition()
	{
		Run("click Play", "click Level 1", "wait 1", "click OK");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("Objective"));
		Assert.False(Active("Ignition RCC"));
		Run("wait 0.2");
		Assert.True(Active("Ignition RCC"));
		Assert.False(Active("Ignition"));
	}

	[Fact]
	public void G3_StartEngineGivesTheCarControlAndAnimatesTheMinimap()
	{
		Drive(1);
		Assert.True(Get<RCC_CarControllerV3>("Cargo").canControl);
		Assert.True(Active("RCC Controls"));
		Assert.True(Active("Pause Button"));
		Assert.True(Active("Switch Camera"));
		Camera map = Get<Camera>("Minimap Camera");
		// The minimap starts at size 263, 900 above Stop_1. It is zoomed to 650 after 2 s and
		// follows the car 650 above it by 14.6 s.
		Assert.Equal(263, map.orthographicSize);
		AssertNear(Get("Stop_1").transform.position + new Vector3(0, 900, 0), map.transform.position);
		Run("wait 2");
		Assert.Equal(650, map.orthographicSize);
		Run("wait 12.6");
		Assert.True(map.GetComponent<followMiniMap>().transformSetFlag);
		AssertNear(Get("Cargo").transform.position + new Vector3(0, 650, 0), map.transform.position);
	}

	[Fact]
	public void G4_CalibrationIgnoresASecondPressAndSetsThePlaneZeroPoint()
	{
		UnlockAllPaid();
		Assert.Contains("C130: Animation.Play(Flap_Closed)", Drive(4));
		Assert.False(Active("Ignition"));
		Assert.True(Active("Calibrate"));
		// The tilt of 0.3 at calibration becomes the zero point. The second press during the
		// countdown does not restart it: the timer goes 2, 1, then the panel closes.
		Run("tilt 0.3", "click Calibrate", "wait 1");
		Text timer = Get<Text>("Timer");
		Assert.Equal("2", timer.text);
		Run("click Calibrate", "wait 1");
		Assert.Equal("1", timer.text);
		Run("wait 1");
		Assert.False(Active("Calibrate"));
		Assert.True(Active("Plane Buttons"));
		Transform plane = Get("C130").transform;
		float heading = plane.rotation.eulerAngles.y;
		Run("wait 1");
		Assert.Equal(heading, plane.rotation.eulerAngles.y, 2);
		Run("tilt 0.6", "wait 1");
		// Tilting 0.3 past the zero turns the plane 9 degrees in one second, while staying at the
		// zero keeps the heading.
		Assert.Equal(heading + 9, plane.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void G5_StopsFillTheParkingBarAndLeavingEmptiesIt()
	{
		Drive(1);
		Image fill = Get<Image>("Parking Fill");
		Run("enter Stop_1 Cargo", "wait 1");
		// After 1 s in the stop the bar is about 0.3. Leaving the stop zeroes and hides it.
		Assert.Equal(0.3f, fill.fillAmount, 1);
		Run("exit Stop_1 Cargo");
		Assert.Equal(0, fill.fillAmount);
		Assert.False(fill.gameObject.activeSelf);
		Run("enter Stop_1 Cargo", "wait 3.5");
		Assert.False(Active("Stop_1"));
		Assert.True(Active("Stop_2"));
		// Once Stop_1 is done, the arrow turns to 315 degrees to face Stop_2.
		Assert.Equal(315, Get("Arrow").transform.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void G5_ThePlaneCountsEachStopOnceAndNextSkipsLevelFive()
	{
		UnlockAllPaid();
		Drive(4);
		// The plane completes a stop on entering, with no wait. Next from level 4 saves and loads
		// level 6.
		Run("enter Stop_1 C130");
		Assert.True(Active("Stop_2"));
		Run("enter Stop_2 C130", "wait 1");
		Assert.True(Active("Level Complete"));
		Run("click Next");
		Assert.Equal(6, PlayerPrefs.GetInt("ACT_CurrentLevel"));
		Assert.True(Active("Level_6"));
		Assert.True(Active("Stop_1"));
		Assert.False(Active("Stop_2"));
	}

	[Fact]
	public void G6_LevelCompleteShowsTheDialogAndUnlocksTheNextLevel()
	{
		Drive(1);
		string log = Complete("Cargo");
		Assert.True(Active("Level Complete"));
		Assert.Contains("Level Complete Sound: AudioSource.Play()", log);
		Assert.Contains("Handheld.Vibrate()", log);
		Assert.Contains("getInterestitial(GamePlay)", log);
		Assert.False(Active("RCC Controls"));
		Assert.False(Active("Pause Button"));
		Assert.Equal(0.001f, Time.timeScale);
		Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Fact]
	public void G6_G11_ProgressionUnlocksTheFurthestLevelCyclesAdsAndRatesOnce()
	{
		string log = Drive(1) + Complete("Cargo") + Next("Truck") + Next("Tank");
		Assert.True(Active("Rate Dialog"));
		Assert.Contains("RateApp()", Run("click Rate Now"));
		Run("click Rate Later");
		Assert.False(Active("Rate Dialog"));
		log += Next("C130") + Next("Truck");
		// The Select keeps the text after the bracket, for example "GamePlay1)". Completions cycle
		// through the GamePlay, GamePlay1 and GamePlay2 placements.
		Assert.Equal(new[] { "GamePlay)", "GamePlay1)", "GamePlay2)", "GamePlay)", "GamePlay1)" },
			log.Split('\n').Where(line => line.Contains("getInterestitial(")).Select(line => line.Split('(')[1].Trim()));
		// Back on the menu, levels up to 7 are open after six completions.
		Run("key escape", "click Main Menu", "click Play");
		Assert.True(Get<Button>("Level 7").interactable);
		Assert.False(Get<Button>("Level 8").interactable);
		Drive(3);
		Complete("Tank");
		Assert.True(Active("Level Complete"));
		Assert.False(Active("Rate Dialog"));
		// Replaying level 3 keeps unlockLevel at the furthest value, and the rate dialog does not
		// show again.
		Assert.Equal(7, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Fact]
	public void G7_NextPlaysTheFollowingLevel()
	{
		Drive(1);
		Complete("Cargo");
		Run("click Next");
		Assert.Equal(2, PlayerPrefs.GetInt("ACT_CurrentLevel"));
		Assert.True(Active("Level_2"));
		Assert.True(Active("Truck"));
		Assert.True(Active("Loading"));
		Run("wait 1");
		Assert.Equal("Level 2: take the tank truck to both stops.", Get<Text>("Objective Text").text);
	}

	[Fact]
	public void G8_HillWaterAndFallZoneFailOnceALevel()
	{
		UnlockAllPaid();
		Drive(4);
		// The wait of 3.1 covers the three-second calibration. The water freezes the plane at once
		// but fails the level only between 0.5 and 0.8 s later.
		Run("click Calibrate", "wait 3.1", "enter OceanWater C130", "wait 0.5");
		Assert.True(Get<Rigidbody>("C130").isKinematic);
		Assert.False(Active("Level Fail"));
		// Once failed, further hits and triggers change nothing. There is one vibration, one fail
		// sound, one interstitial and no completion.
		string log = Run("wait 0.3", "hit C130 Hill", "enter FallZone C130", "enter Stop_1 C130", "enter Stop_2 C130");
		Assert.True(Active("Level Fail"));
		Assert.False(Active("Plane Buttons"));
		Assert.False(Active("Level Complete"));
		Assert.Equal(1, Count(log, "Handheld.Vibrate()"));
		Assert.Equal(1, Count(log, "Level Fail Sound: AudioSource.Play()"));
		Assert.Equal(1, Count(log, "getInterestitial("));
		Run("click Restart", "hit C130 Hill");
		Assert.True(Active("Level Fail"));
		// Only a vehicle entering the fall zone fails the level; the Hill object entering it does
		// not.
		Run("click Restart", "enter FallZone Hill");
		Assert.False(Active("Level Fail"));
		Run("enter FallZone C130");
		Assert.True(Active("Level Fail"));
	}

	[Fact]
	public void G9_PauseFreezesThePlayAndResumeUndoesIt()
	{
		Drive(1);
		// The wait of 15 s passes the 14.6 s after which the minimap follows the car, so the pause
		// check shows the follow flag being cleared.
		Run("wait 15");
		Assert.Contains("getInterestitial(Pause)", Run("key escape"));
		Transform sounds = Get("Cargo").transform.Find("All Audio Sources");
		Assert.True(Active("Pause"));
		Assert.Equal(0.001f, Time.timeScale);
		Assert.True(Get<Rigidbody>("Trailer").isKinematic);
		Assert.False(Get<followMiniMap>("Minimap Camera").transformSetFlag);
		Assert.False(sounds.gameObject.activeSelf);
		Assert.False(Active("GP Sound"));
		Assert.False(Get<AudioListener>("RCC Camera").enabled);
		Assert.False(Active("RCC Controls"));
		Run("click Resume");
		Assert.False(Active("Pause"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(Get<Rigidbody>("Trailer").isKinematic);
		Assert.True(sounds.gameObject.activeSelf);
		Assert.True(Active("GP Sound"));
		Assert.True(Get<AudioListener>("RCC Camera").enabled);
		Assert.True(Active("RCC Controls"));
		// Resume puts the minimap back to its starting size of 263.
		Assert.Equal(263, Get<Camera>("Minimap Camera").orthographicSize);
		Run("click Pause Button");
		Assert.True(Active("Pause"));
	}

	[Fact]
	public void G10_RestartReloadsTheSameLevelAndAboveTenWrapsToOne()
	{
		UnlockAllPaid();
		Run("click Play", "click Level 3", "wait 1", "key escape", "click Restart");
		Assert.True(Active("Loading"));
		Assert.True(Active("Level_3"));
		Run("wait 1", "key escape", "click Main Menu");
		Assert.Equal("Main_Menu", Engine.sceneName);
		Drive(10);
		Complete("Truck");
		// After level 10, Next wraps to level 1, where Cargo drives, so its Stop_1 is entered with
		// Cargo.
		Run("click Next", "wait 1", "click OK", "wait 0.3", "click Start Engine", "enter Stop_1 Cargo", "wait 3.5");
		Assert.True(Active("Level_1"));
		Assert.True(Active("Stop_2"));
		Run("wait 1", "key escape", "click Main Menu", "click Play", "click Level 5");
		// The level 5 button loads Level_6, the same skip that Next makes after level 4.
		Assert.True(Active("Level_6"));
		Assert.False(Active("Level_5"));
	}

	[Fact]
	public void G12_SwitchCameraChangesTheViewAndPerspectivePlaysTheButtonSound()
	{
		Drive(1);
		Run("click Switch Camera");
		Assert.Equal(RCC_Camera.CameraMode.FPS, Get<RCC_Camera>("RCC Camera").cameraMode);
		Assert.Contains("Button Sound: AudioSource.Play()", Run("click Camera Perspective"));
	}

	[Fact]
	public void G13_TheBarrierMovesForVehiclesOnlyAfterADelay()
	{
		Drive(1);
		// The Hill entering the gate does nothing, and Cargo's entry has not moved the bar after
		// 1.1 s.
		Assert.DoesNotContain("BarrierAnim", Run("enter Gate Hill", "enter Gate Cargo", "wait 1.1"));
		// At 1.3 s the bar starts to open. Cargo leaving closes it about 1.3 s later; the Hill
		// leaving adds no animation.
		string log = Run("wait 0.2", "exit Gate Cargo", "exit Gate Hill", "wait 1.3");
		Assert.Equal(new[] { "Bar: Animation.Play(BarrierAnimStart)", "Bar: Animation.Play(BarrierAnimEnd)" },
			log.Split('\n').Where(line => line.Contains("Bar:")).Select(line => line.Trim()));
	}

	[Fact]
	public void G14_TheArrowFacesTheCurrentStopEveryFrame()
	{
		Drive(1);
		Transform arrow = Get("Arrow").transform;
		// At the start of level 1 the arrow points 45 degrees toward Stop_1. Placing the car 50
		// units to the -x side of the stop turns the arrow to 90 after one frame.
		Assert.Equal(45, arrow.rotation.eulerAngles.y, 1);
		Get("Cargo").transform.position = Get("Stop_1").transform.position + new Vector3(-50, 0, 0);
		Run("wait 0.02");
		Assert.Equal(90, arrow.rotation.eulerAngles.y, 1);
	}
}
