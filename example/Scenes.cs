/*
 * Builds the two scenes in code for Engine.Load. Register puts Main_Menu at index 0 and GamePlay
 * at index 1. Each builder makes plain GameObjects through Make, Button and Component, fills the
 * fields and names the scripts read, and wires button listeners to script methods. Every
 * GameObject adds itself to Engine.objects when made, and Engine.Load clears that list before
 * calling a builder and runs Awake and Start after it, so a builder only creates and links
 * objects. GamePlay also builds ten levels that cycle through the four vehicle kinds.
 */
using TorlaRa;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The two scenes, built in code from blank placeholder objects, with the fields, children and
/// names that the scripts look up, and the buttons wired as the inspector would.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Indexed by a level's vehicle id, 0 to 3, to word its objective text.
	/// </summary>
	static readonly string[] kinds = { "cargo truck", "tank truck", "tank", "plane" };

	public static void Register()
	{
		// Clearing first keeps a second call from adding duplicates, and list position is the
		// build index that SceneManager reads.
		Engine.scenes.Clear();
		Engine.scenes.Add(("Main_Menu", MainMenu));
		Engine.scenes.Add(("GamePlay", GamePlay));
	}

	static GameObject Make(string name, GameObject parent, bool active = true)
	{
		GameObject g = new GameObject(name);
		// A null parent leaves the object at the root.
		g.transform.SetParent(parent?.transform);
		g.SetActive(active);
		return g;
	}

	static GameObject Button(string name, GameObject parent, UnityAction onClick, bool active = true)
	{
		GameObject g = Make(name, parent, active);
		g.AddComponent<Button>().onClick.AddListener(onClick);
		return g;
	}

	/// <summary>
	/// Returns the added component, not the object, so callers take .gameObject when they need the
	/// object.
	/// </summary>
	static T Component<T>(string name, GameObject parent, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	static GameObject Loading(GameObject parent)
	{
		// The loading screen starts hidden, and so do its four frames under Frames.
		GameObject screen = Make("Loading", parent, false);
		GameObject frames = Make("Frames", screen);
		for (int i = 1; i <= 4; i++) {
			Make("Frame_" + i, frames, false);
		}
		return screen;
	}

	static void MainMenu()
	{
		GameObject canvas = Make("Canvas", null);
		GameObject menu = Make("Main Menu", canvas);
		GameObject selection = Make("Level Selection", canvas, false);
		GameObject handler = Make("Menus", null);
		Menus_Script_Handler menus = handler.AddComponent<Menus_Script_Handler>();

		SelteMexInitializer ads = handler.AddComponent<SelteMexInitializer>();
		ads.appPackage = "com.example.drivinggame";
		ads.appName = "Driving Game";
		ads.AppVersion = "1.0";
		ads.Brand = SelteMexInitializer.BrandEnum.TL;
		ads.ScreenOrientation = SelteMexInitializer.OrientationEnum.LandScape;
		ads.DisplayBanner = ads.DisplayInterestitial = ads.BackToMenuInter = ads.logMainMenu = true;
		ads.EnableLocalNotification = true;
		ads.NotificationText = "Your cargo is waiting";
		ads.HoursDelay = 24;

		menus.aiap = handler.AddComponent<AndroidInAppPurchases>();
		menus.aiap.SKUs = new[] { "remove_ads", "unlock_all_levels" };
		menus.main_menu_screen = menu;
		menus.level_selection = selection;
		menus.loadingScreenObject = Loading(canvas);
		menus.PlayButton = Button("Play", menu, menus.playButton);
		menus.RemoveAdsButton = Button("Remove Ads", menu, menus.RemoveAdsButtonPressed);
		menus.arrows = Button("Arrow", menu, menus.movement_of_other_Buttons);
		menus.arrows.AddComponent<Image>();
		Component<Image>("Arrow Icon", menus.arrows);
		menus.arrow_down = new Sprite { name = "arrow_down" };
		menus.arrow_up = new Sprite { name = "arrow_up" };
		menus.panel = Make("Panel", menu);
		menus.panel.AddComponent<Animator>();
		Button("Rate Us", menus.panel, menus.rateUSButton);
		Button("More Apps", menus.panel, menus.moreAppsButton);
		menus.restore = Button("Restore", menus.panel, menus.RestoreButtonClick);

		Button("Back", selection, menus.backButton);
		menus.unlockAllButton = Button("Unlock All", selection, menus.unlockAllButtonPressed);
		menus.level = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			int levelNumber = i + 1;
			// levelNumber is a new variable on each pass, so each lambda keeps its own number and
			// Level 3 calls PlayLevel(3). Capturing i would hand every button the final value 10.
			menus.level[i] = Button("Level " + levelNumber, selection, () => menus.PlayLevel(levelNumber));
			// All ten levels start locked: not interactable, with a Lock child.
			menus.level[i].GetComponent<Button>().interactable = false;
			Make("Lock", menus.level[i]);
		}
	}

	static GameObject Car(string name, GameObject parent, string firstChild = null)
	{
		GameObject car = Make(name, parent);
		car.tag = "Vehicle";
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>();
		car.AddComponent<RCC_CarControllerV3>();
		// firstChild, when given, is made first so it precedes Arrow, Vehicle Point and All Audio
		// Sources among the car's children; a null entry is skipped.
		foreach (string child in new[] { firstChild, "Arrow", "Vehicle Point", "All Audio Sources" }) {
			if (child != null) {
				Make(child, car);
			}
		}
		return car;
	}

	static void GamePlay()
	{
		GameObject canvas = Make("Canvas", null);
		GameObject handler = Make("GamePlay", null);
		Gameplay_Script_Handler play = handler.AddComponent<Gameplay_Script_Handler>();
		play.loadingScreenDialog = Loading(canvas);

		play.objectiveDialog = Make("Objective", canvas, false);
		Make("Background", play.objectiveDialog);
		Make("Title", play.objectiveDialog);
		Button("OK", play.objectiveDialog, play.OKDialogPressed);
		Component<Text>("Objective Text", play.objectiveDialog);

		play.levelCompleteDialog = Make("Level Complete", canvas, false);
		Button("Next", play.levelCompleteDialog, play.NextButtonPressed);
		play.levelFailDialog = Make("Level Fail", canvas, false);
		play.pauseDialog = Make("Pause", canvas, false);
		Button("Resume", play.pauseDialog, play.ResumeGame);
		foreach (GameObject dialog in new[] { play.levelCompleteDialog, play.levelFailDialog, play.pauseDialog }) {
			// Each of the three dialogs gets its own Restart and Main Menu buttons. Program.Find
			// resolves these repeated names by picking the active one first.
			Button("Restart", dialog, play.RestartGame);
			Button("Main Menu", dialog, play.GoToMainMenu);
		}
		play.rateUsDialog = Make("Rate Dialog", canvas, false);
		Button("Rate Now", play.rateUsDialog, play.RateUsButton);
		Button("Rate Later", play.rateUsDialog, play.RateNowCancelled);

		play.ignitionScreen = Make("Ignition", canvas, false);
		Button("Start Engine", play.ignitionScreen, play.startEngine);
		play.ignitionScreenRCC = Make("Ignition RCC", canvas, false);
		// Both ignition screens hold a button named Start Engine calling the same method, and only
		// which screen is active decides which one Program.Find presses.
		Button("Start Engine", play.ignitionScreenRCC, play.startEngine);
		play.pauseButton = Button("Pause Button", canvas, play.PauseGame, false);
		play.switchCameraButton = Button("Switch Camera", canvas, play.switchCamera, false);
		play.RCCControls = Make("RCC Controls", canvas, false);
		Button("Camera Perspective", play.RCCControls, play.change_camera_prespective);
		play.vehicleButtons = Make("Plane Buttons", canvas, false);
		Make("Brake", play.vehicleButtons);

		play.callibrateButton = Make("Calibrate", canvas, false);
		InputSetupScript input = play.callibrateButton.AddComponent<InputSetupScript>();
		input.gamePlayHandler = handler;
		// The listener passes the button's own transform to CallibrateInput; the Timer child
		// starts inactive, showing 3.
		play.callibrateButton.AddComponent<Button>().onClick.AddListener(() => input.CallibrateInput(play.callibrateButton.transform));
		Make("Label", play.callibrateButton);
		Component<Text>("Timer", play.callibrateButton, false).text = "3";

		play.GPSound = Component<AudioSource>("GP Sound", null).gameObject;
		play.buttonSound = Component<AudioSource>("Button Sound", null).gameObject;
		play.levelFailSound = Component<AudioSource>("Level Fail Sound", null).gameObject;
		play.levelCompleteSound = Component<AudioSource>("Level Complete Sound", null).gameObject;
		play.arrowHandler = Component<Arrow_Handler_Script>("Arrow Handler", null).gameObject;
		play.CameraRCC = Component<RCC_Camera>("RCC Camera", null).gameObject;
		play.CameraPlane = Make("Plane Camera", null);
		// Each camera gets its own AudioListener, kept in play.audio in the order RCC camera, then
		// plane camera.
		play.audio = new[] { play.CameraRCC.AddComponent<AudioListener>(), play.CameraPlane.AddComponent<AudioListener>() };

		play.vehicleHandler = Make("Vehicles", null);
		Vehicle_Handler_Script vehicles = play.vehicleHandler.AddComponent<Vehicle_Handler_Script>();
		vehicles.cargo = Car("Cargo", play.vehicleHandler, "Cargo Load");
		vehicles.truck = Car("Truck", play.vehicleHandler);
		// The trailer, both colliders, the jack and the sample tank are children of Truck, so
		// their positions follow it and they count as inactive whenever Truck is.
		vehicles.truckTrailer = Component<Rigidbody>("Trailer", vehicles.truck).gameObject;
		vehicles.tankTruckCollider = Make("Small Collider", vehicles.truck);
		vehicles.tankBigCollider = Make("Big Collider", vehicles.truck);
		vehicles.tankTruckAnimation = Component<Animation>("Jack", vehicles.truck).gameObject;
		vehicles.sampleTank = Make("Sample Tank", vehicles.truck, false);
		vehicles.tank = Car("Tank", play.vehicleHandler);
		// The plane is built by hand, not through Car: it is tagged Plane and has no car
		// controller and no child objects.
		vehicles.plane = Make("C130", play.vehicleHandler);
		vehicles.plane.tag = "Plane";
		vehicles.plane.AddComponent<Rigidbody>();
		vehicles.plane.AddComponent<Collider>();
		vehicles.plane.AddComponent<Animation>();
		vehicles.plane.AddComponent<Plane_Handler_Script>();
		PlaneCollisionDetection planeCollision = vehicles.plane.AddComponent<PlaneCollisionDetection>();
		planeCollision.controls = play.vehicleButtons;
		// Brake is the only child of Plane Buttons, so GetChild(0) returns it.
		planeCollision.brake = play.vehicleButtons.transform.GetChild(0).gameObject;
		planeCollision.gamePlay = handler;
		vehicles.staticPlane = Component<Animation>("Static C130", play.vehicleHandler).gameObject;
		play.allVehicles = new[] { vehicles.cargo, vehicles.truck, vehicles.tank, vehicles.plane, vehicles.staticPlane, vehicles.truckTrailer };

		Camera mapCamera = Component<Camera>("Minimap Camera", null);
		followMiniMap map = mapCamera.gameObject.AddComponent<followMiniMap>();
		map.targetCargo = vehicles.cargo.transform;
		map.targetTruck = vehicles.truck.transform;
		map.targetTank = vehicles.tank.transform;
		play.CameraMap = mapCamera.gameObject;

		// Hill is tagged Hill; OceanWater keeps the default tag Untagged.
		Component<Collider>("Hill", null).gameObject.tag = "Hill";
		Component<Collider>("OceanWater", null);
		// A single inactive Parking Fill image is shared by every stop of every level.
		GameObject parkingFill = Component<Image>("Parking Fill", canvas, false).gameObject;
		GameObject levels = Make("Levels", null);
		play.levels = new GameObject[10];
		for (int n = 1; n <= 10; n++) {
			// id cycles 0 to 3. Level 1 gets the cargo truck (0), level 4 the plane (3), level 5
			// the cargo truck again, and level 10 the tank truck (1). The flags below switch on
			// only the vehicle with that id.
			int id = (n - 1) % 4;
			GameObject level = play.levels[n - 1] = Make("Level_" + n, levels);
			LevelModel model = level.AddComponent<LevelModel>();
			model.vehicleIds = new[] { id };
			model.isCargoTruckControlable = model.hasCargo = id == 0;
			model.isTankTruckControlable = model.hasTank = id == 1;
			model.isTankControlable = id == 2;
			model.isPlaneControlable = model.showPlane = id == 3;
			model.objectiveText = "Level " + n + ": take the " + kinds[id] + " to both stops.";
			// Levels sit 100 apart on x, so level 3 starts at (300, 0, 0).
			Vector3 start = new Vector3(100 * n, 0, 0);
			Make("Start Points", level);
			// Start Points is the level's first child, so GetChild(0) finds it, and the point's
			// name carries the vehicle id (StartPoint_2 for level 3). Every parent here sits at
			// the origin unrotated, so setting the world position sets the same local one.
			Make("StartPoint_" + id, level.transform.GetChild(0).gameObject).transform.position = start;

			GameObject props = Make("Props", level);
			GameObject gate = Make("Gate", props);
			gate.AddComponent<Collider>();
			gate.AddComponent<Barrier_Handler_Script>().bar = Component<Animation>("Bar", gate).gameObject;
			GameObject fallZone = Make("FallZone", props);
			fallZone.AddComponent<Collider>();
			fallZone.AddComponent<Vehicle_Fall_Handler>().gamePlay = handler;

			GameObject stops = Make("Stops", level);
			for (int s = 1; s <= 2; s++) {
				GameObject stop = Make("Stop_" + s, stops);
				// Stop_1 lies 50 to the right of the start and Stop_2 50 to the left, both 50
				// ahead: for level 3 that is (350, 0, 50) and (250, 0, 50).
				stop.transform.position = start + new Vector3(s == 1 ? 50 : -50, 0, 50);
				stop.AddComponent<Collider>();
				Parking_Handler_Script parking = stop.AddComponent<Parking_Handler_Script>();
				parking.parkingFill = parkingFill;
				parking.gamePlayHandler = handler;
			}
		}
	}
}
