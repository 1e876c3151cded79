/*
 * Runs the gameplay scene: it activates the level picked by the saved level number, activates and
 * places that level's vehicles, and leads the player through the level's stops in order. Start and
 * NextButtonPressed run SetLevel, ShowNextStop, SetVehicles and SpawnVehicle in that order,
 * because each later step reads currentLevel, stopNumber or vehicles set by an earlier one. Stop
 * triggers call vehicleReached, which opens the level-complete dialog after the last stop; fall
 * triggers call ShowLevelFailDialog. Dialogs nearly freeze play by setting Time.timeScale to
 * 0.001, and the paths that resume play set it back to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SelteMex;
using System.Xml.XPath;
using System.Collections.Generic;

public class Gameplay_Script_Handler : MonoBehaviour {

	public GameObject objectiveDialog;
	public GameObject levelFailDialog;
	public GameObject levelCompleteDialog;
	public GameObject pauseDialog;
	public GameObject loadingScreenDialog;
	public GameObject rateUsDialog;
	public GameObject gamePlayButtons;
	public GameObject vehicleButtons;
	public GameObject callibrateButton;
	public GameObject ignitionScreen;
	public GameObject ignitionScreenRCC;

	/// <summary>
	/// Set by the first level-complete or level-fail call and cleared only in NextButtonPressed or
	/// by reloading the scene, so a level ends at most once: a fall after completing does not also
	/// open the fail dialog.
	/// </summary>
	private bool levelCompleteOrFailFlag;
	private bool displayAdsOnce;
	private bool levelCompleteFlag;
	private bool levelFailFlag;
	private bool leftIndicationFlag;
	private bool rightIndicationFlag;


	public AudioListener[] audio;
	public GameObject[] levels;
	/// <summary>
	/// Indexed by vehicle id from LevelModel.vehicleIds; the setup loop in SetVehicles skips the
	/// last two entries, and entry 4 is switched and placed together with id 3.
	/// </summary>
	public GameObject[] allVehicles;
	public GameObject GPSound;
	public GameObject buttonSound;
	public GameObject levelFailSound;
	public GameObject levelCompleteSound;
	public GameObject GPCanvas;
	public GameObject RCCControls;
	public GameObject vehicleHandler;
	public GameObject arrowHandler;
	public GameObject CameraRCC;
	public GameObject CameraPlane;
	public GameObject CameraMap;
	/// <summary>
	/// The active level object; its child 0 holds the start points and its child 2 holds the stops,
	/// in order.
	/// </summary>
	private GameObject currentLevel;
	[HideInInspector]
	public GameObject currentVehicle;
	private Arrow_Handler_Script arrowHandlerScript;
	private followMiniMap followMap;

	private Transform levelStartPoint;


	//Default Settings
	private int currentLevelNumber;
	private int currentVehicleNumber;
	/// <summary>
	/// Index of the stop the player is heading to among currentLevel's child 2; advanced by
	/// vehicleReached and reset to 0 after the last stop.
	/// </summary>
	private int stopNumber;
	private int[] vehicles;

	//Parking GamePlay
	public Image parkingFill;
	public GameObject pauseButton;
	public GameObject switchCameraButton;



	void Awake()
	{
		// timeScale persists across scene loads, so it is reset first. fixedDeltaTime is kept at
		// 0.02 times timeScale throughout, so physics still steps 50 times per real second; at
		// 0.001 the step becomes 0.00002.
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;



		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		TenlogixAds.logScreen("User started playing : " + Application.loadedLevelName);

		StartCoroutine (LoadScreenDisplay ());


	}

	// Use this for initialization
	void Start () {

		// Defaults to 1 when nothing is stored. Level 5 is skipped (5 becomes 6) and anything
		// above 10 wraps to 1, the same mapping NextButtonPressed applies.
		currentLevelNumber = PlayerPrefs.GetInt ("ACT_CurrentLevel", 1);
		if (currentLevelNumber == 5) {
			currentLevelNumber++;
		}

		if(currentLevelNumber>10)
		{
			currentLevelNumber = 1;
		}

		arrowHandlerScript = arrowHandler.GetComponent<Arrow_Handler_Script> ();
		followMap = CameraMap.GetComponent<followMiniMap> ();

		SetLevel ();
		ShowNextStop ();
		SetVehicles();
		SpawnVehicle();
	}


	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			PauseGame ();
		}

		if (levelCompleteFlag) {
			levelCompleteFlag = false;
			ShowLevelCompleteDialog ();
		}

		if (levelFailFlag) {
			levelFailFlag = false;
			ShowLevelFailDialog ();
		}
	}

	/// <summary>
	/// Frame animation: the children of the dialog's first child are shown one at a time every 0.2
	/// seconds, each hiding the previous one, so 5 frames take about 1 second before the objective
	/// dialog opens.
	/// </summary>
	IEnumerator LoadScreenDisplay()
	{
		// Must be 1 because WaitForSeconds counts scaled time; at the 0.001 left by the
		// level-complete dialog before NextButtonPressed, each 0.2-second wait would last 200 real
		// seconds.
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		loadingScreenDialog.SetActive (true);

		Transform loadingChild = loadingScreenDialog.transform.GetChild (0);
		// The loop leaves the last frame active, so it is hidden first; otherwise a second run
		// would show it over the first frame.
		loadingChild.GetChild (loadingChild.childCount - 1).gameObject.SetActive (false);
		
		for (int i = 0; i < loadingChild.childCount; i++) {
			loadingChild.GetChild (i).gameObject.SetActive (true);
			if(i>0)
			{
				loadingChild.GetChild (i - 1).gameObject.SetActive(false); 
			}
			yield return new WaitForSeconds (0.2f);
		}
		loadingScreenDialog.SetActive (false);
		DisplayObjectiveDialog ();
	}

	void SetLevel()
	{
		for (int i = 0; i < levels.Length; i++) {
			if (levels [i].name == "Level_" + currentLevelNumber) {
				levels [i].SetActive (true);
				currentLevel = levels [i];

			} else {
				levels [i].SetActive (false);

			}
		}


		levelStartPoint = currentLevel.transform.GetChild (0);
	}

	void SetVehicles()
	{
		LevelModel currentLevelModel = currentLevel.GetComponent<LevelModel> ();
		vehicles = currentLevelModel.vehicleIds;

		currentVehicleNumber = vehicles [0];
		currentVehicle = allVehicles [currentVehicleNumber];

		Vehicle_Handler_Script vehicleScript = vehicleHandler.GetComponent<Vehicle_Handler_Script> ();

		// For each index the inner loop deactivates it on every non-matching id until a match
		// activates it and breaks, so it ends active only if its id is listed;
		// setVehicleAccordingly runs once per listed vehicle.
		for (int i = 0; i < allVehicles.Length-2; i++) {
			for (int j = 0; j < vehicles.Length; j++) {
				if (i == vehicles [j]) {
					if (i == 3) {
						allVehicles [4].SetActive(true);
					} 
					allVehicles [i].SetActive (true);
					vehicleScript.setVehicleAccordingly (i , currentLevel , false);
					break;
				} else {
					if (i == 3) {
						allVehicles [4].SetActive(false);
					} 
					allVehicles [i].SetActive (false);
				}
			}


			if (allVehicles [i].GetComponent<RCC_CarControllerV3> ()) {
					allVehicles [i].GetComponent<RCC_CarControllerV3> ().canControl = false;
					allVehicles [i].GetComponent<RCC_CarControllerV3> ().engineRunning = false;
					allVehicles [i].transform.Find ("Arrow").gameObject.SetActive (false);
					allVehicles [i].transform.Find ("Vehicle Point").gameObject.SetActive (false);
				}

		}

		vehicleScript.setCurrentVehicle (currentVehicleNumber);
		followMap.changeTarget (currentVehicleNumber);

		// RCC vehicles use the RCC camera and get their arrow pointed at the current stop, but
		// only if an RCC_Camera exists in the scene; other vehicles use CameraPlane.
		if (currentVehicle.GetComponent<RCC_CarControllerV3> ()) {
			CameraRCC.SetActive (true);
			CameraPlane.SetActive (false);
			if (FindObjectOfType<RCC_Camera> ()) {
				FindObjectOfType<RCC_Camera> ().SetPlayerCar (currentVehicle);
				currentVehicle.transform.Find ("Arrow").gameObject.SetActive (true);
				currentVehicle.transform.Find ("Vehicle Point").gameObject.SetActive (true);
				setArrow ();
			}
			currentVehicle.GetComponent<RCC_CarControllerV3> ().canControl = true;
		} else {
			CameraRCC.SetActive(false);
			CameraPlane.SetActive(true);
		}
	}

	/// <summary>
	/// Points the current vehicle's Arrow child at the stop at index stopNumber; nothing happens
	/// while vehicle 3 is current or when stopNumber is past the last stop.
	/// </summary>
	void setArrow()
	{
		Transform allStops = currentLevel.transform.GetChild (2);

		for (int i = 0; i < allStops.childCount; i++) {
			if (i == stopNumber && currentVehicleNumber != 3) {
				arrowHandlerScript.ChangeTargetTransform (allStops.GetChild (i).gameObject, currentVehicle.transform.Find ("Arrow").gameObject);
			} 

		}
	}

	/// <summary>
	/// Start points are matched by position: child i must be named StartPoint_ plus vehicles[i].
	/// For vehicleIds {2, 0}, child 0 must be StartPoint_2 and child 1 StartPoint_0; a mismatched
	/// name leaves that vehicle where it was.
	/// </summary>
	void SpawnVehicle()
	{
		Vector3 pos = new Vector3();
		Quaternion rot = new Quaternion();

		for (int i = 0; i < vehicles.Length; i++) {
			if (levelStartPoint.GetChild (i).gameObject.name == "StartPoint_" + vehicles [i]) {
				pos = levelStartPoint.GetChild (i).position;
				rot = levelStartPoint.GetChild (i).rotation;
				if (vehicles [i] == 3) {
					allVehicles [4].transform.position = pos;
					allVehicles [4].transform.rotation = rot;
				}
				allVehicles [vehicles [i]].transform.position = pos;
				allVehicles [vehicles [i]].transform.rotation = rot;
			}
		}
	}



	/// <summary>
	/// flag is true only for a non-RCC vehicle, which gets vehicleButtons; an RCC vehicle gets
	/// RCCControls and the camera switch button.
	/// </summary>
	public void SetCanvas()
	{
		bool flag = false;
		ignitionScreen.SetActive (false);
		ignitionScreenRCC.SetActive (false);
		pauseButton.SetActive (true);
		if (currentVehicle.GetComponent<RCC_CarControllerV3> ()) {
			flag = false;
			switchCameraButton.SetActive (true);
		} else {
			flag = true;
			switchCameraButton.SetActive (false);
		}
		vehicleButtons.SetActive (flag);
		RCCControls.SetActive (!flag);

	}

	/// <summary>
	/// For an RCC vehicle this enables control, shows the driving controls and starts the minimap
	/// animation toward the current stop; for any other vehicle it only swaps the ignition screen
	/// for the calibrate button and does not call SetCanvas.
	/// </summary>
	public void startEngine()
	{
		if (currentVehicle.GetComponent<RCC_CarControllerV3> ()) {
			currentVehicle.GetComponent<RCC_CarControllerV3> ().canControl = true;
			callibrateButton.SetActive (false);
			SetCanvas ();
			resetMiniCamera();
		} 
		else {
			ignitionScreen.SetActive (false); 
			callibrateButton.SetActive (true);

		}
	}

	public void RateUsButton()
	{
		playButtonSound ();
		TenlogixAds.logScreen ("Rate us Cliked");
		TenlogixAds.RateApp ();
	}

	public void HideAllGamePlayButtons() {
		RCCControls.SetActive(false);
		vehicleButtons.SetActive(false);
		pauseButton.SetActive (false);
		switchCameraButton.SetActive (false); 

	}

	void DisplayObjectiveDialog() {
		Time.timeScale = 0.001f;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		objectiveDialog.SetActive (true);
		SetObjectText ();
	}

	void SetObjectText()
	{
		objectiveDialog.transform.GetChild (3).GetComponent<Text> ().text = currentLevel.GetComponent<LevelModel> ().objectiveText;
	}

	public void OKDialogPressed() {
		playButtonSound ();

		// Time is restored before the coroutine starts because WaitForSeconds(0.2f) counts scaled
		// time.
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		objectiveDialog.SetActive (false);
		StartCoroutine(DisableGamePlayButtonsOnStart(0.2f));
	}

	IEnumerator DisableGamePlayButtonsOnStart(float disable_time) {
		yield return new WaitForSeconds(disable_time);
		ShowIgnitionButton ();

	}

	void ShowIgnitionButton()
	{
		if (currentVehicle.GetComponent<RCC_CarControllerV3> ()) {
			ignitionScreenRCC.SetActive (true);
		} else {
			ignitionScreen.SetActive (true);
		}

	}
		

	public void change_camera_prespective(){
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Also called by Escape in Update. Vehicles turn kinematic, the minimap stops following,
	/// sounds and listeners go off, a Pause interstitial is requested and time nearly freezes;
	/// ResumeGame reverses these steps and rebuilds the controls through SetCanvas.
	/// </summary>
	public void PauseGame() {
		vehicleHandler.GetComponent<Vehicle_Handler_Script>().setKinametic(true);
		followMap.transformSetFlag = false;
		disableVehicleSound ();
		playButtonSound ();
		GPSound.SetActive(false);

		for (int i = 0; i < audio.Length; i++) {
			audio[i].enabled = false;
		}

		TenlogixAds.getInterestitial ("Pause");

		HideAllGamePlayButtons();
		Time.timeScale = 0.001f;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		pauseDialog.SetActive(true);


	}

	public void ResumeGame() {
		vehicleHandler.GetComponent<Vehicle_Handler_Script>().setKinametic(false);
		resetMiniCamera ();
		enableVehicleSound ();
		playButtonSound ();

		for (int i = 0; i < audio.Length; i++) {
			audio[i].enabled = true;
		}
		GPSound.SetActive (true);

		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;

		SetCanvas();
		pauseDialog.SetActive(false);


	}

	/// <summary>
	/// ACT_CurrentLevel is left unchanged, so Start loads the same level again, including one
	/// reached through NextButtonPressed.
	/// </summary>
	public void RestartGame() {
		enableVehicleSound ();
		playButtonSound ();
		TenlogixAds.logScreen ("User restarted = " + Application.loadedLevelName);
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}

	public void GoToMainMenu() {
		playButtonSound ();
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		Application.LoadLevel ("Main_Menu");
	}

	public void RateNowCancelled()
	{
		TenlogixAds.logScreen ("User Choose not to Rate");
		playButtonSound ();
		rateUsDialog.SetActive (false);
	}

	/// <summary>
	/// The first lines run on every call; the sound, vibration, freeze, dialog and ad run only
	/// while levelCompleteOrFailFlag is false, so repeated falls open the dialog once.
	/// </summary>
	public void ShowLevelFailDialog() {
		Debug.Log ("coming here");
		followMap.transformSetFlag = false;
		disableVehicleSound ();
		RCCControls.SetActive (false);
		pauseButton.SetActive (false);
		switchCameraButton.SetActive (false);

		if (!levelCompleteOrFailFlag) {
			levelCompleteOrFailFlag = true;
			TenlogixAds.logScreen ("User Failed = " + Application.loadedLevelName);
			GPSound.SetActive (false);

			levelFailSound.GetComponent<AudioSource> ().Play ();
			HideAllGamePlayButtons ();
			Handheld.Vibrate ();
			Time.timeScale = 0.001f;
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
			levelFailDialog.SetActive (true);

			ShowAds ();

		}
	}

	/// <summary>
	/// An RCC vehicle loses control; any other vehicle gets isKinematic cleared, leaving it to
	/// physics.
	/// </summary>
	public void ShowLevelCompleteDialog() {
		followMap.transformSetFlag = false;
		disableVehicleSound ();
		if (currentVehicle.GetComponent<RCC_CarControllerV3> ()) {
			currentVehicle.GetComponent<RCC_CarControllerV3> ().canControl = false;
		} 
		else {
			currentVehicle.transform.GetComponent<Rigidbody>().isKinematic = false;
		}
		if (!levelCompleteOrFailFlag) {
			levelCompleteOrFailFlag = true;
			TenlogixAds.logScreen ("User Completed = " + Application.loadedLevelName);

			// already_level_unlocked holds the level whose completion will be counted next; only
			// finishing that level raises unlockLevel. With the marker at 3, completing level 2
			// changes nothing, and completing level 3 sets both keys to 4. Only level 1 reads the
			// marker with a default of 1, so it counts before the key exists.
			if(currentLevelNumber == 1)
			{
				if (PlayerPrefs.GetInt ("already_level_unlocked", 1) == 1) {
					PlayerPrefs.SetInt ("unlockLevel", 2);
					PlayerPrefs.SetInt ("already_level_unlocked", 2);

				}
			}
			else if(currentLevelNumber == 2)
			{
				if (PlayerPrefs.GetInt ("already_level_unlocked") == 2) {
					PlayerPrefs.SetInt ("unlockLevel", 3);
					PlayerPrefs.SetInt ("already_level_unlocked", 3);
				}

			}
			else if(currentLevelNumber == 3)
			{
				if (PlayerPrefs.GetInt ("already_level_unlocked") == 3) {
					if (currentLevelNumber == 3) {
						if (PlayerPrefs.GetInt ("rate_dialoug") == 0) {
							PlayerPrefs.SetInt ("rate_dialoug", 1);
							rateUsDialog.SetActive (true);
						}
					}
					PlayerPrefs.SetInt ("unlockLevel", 4);
					PlayerPrefs.SetInt ("already_level_unlocked", 4);

				}
			}
			else if(currentLevelNumber == 4)
			{
				if (PlayerPrefs.GetInt ("already_level_unlocked") == 4) {
					// Sets unlockLevel to 5 but the marker to 6, so the next counted completion is
					// level 6, matching the skip of level 5.
					PlayerPrefs.SetInt ("unlockLevel", 5);
					PlayerPrefs.SetInt ("already_level_unlocked", 6);

				}

			}
			else if(currentLevelNumber == 5)
			{
				if (PlayerPrefs.GetInt ("already_level_unlocked") == 5) {
					PlayerPrefs.SetInt ("unlockLevel", 6);
					PlayerPrefs.SetInt ("already_level_unlocked", 6);

				}

			}
			else if(currentLevelNumber == 6)
			{
				if (PlayerPrefs.GetInt ("already_level_unlocked") == 6) {
					PlayerPrefs.SetInt ("unlockLevel", 7);
					PlayerPrefs.SetInt ("already_level_unlocked", 7);

				}
			}

			else if(currentLevelNumber == 7)
			{
				if (PlayerPrefs.GetInt ("already_level_unlocked") == 7) {
					PlayerPrefs.SetInt ("unlockLevel", 8);
					PlayerPrefs.SetInt ("already_level_unlocked", 8);

				}


			}

			else if(currentLevelNumber == 8)
			{
				if (PlayerPrefs.GetInt ("already_level_unlocked") == 8) {
					PlayerPrefs.SetInt ("unlockLevel", 9);
					PlayerPrefs.SetInt ("already_level_unlocked", 9);
				}
			}
			else if(currentLevelNumber == 9)
			{
				if (PlayerPrefs.GetInt ("already_level_unlocked") == 9) {
					PlayerPrefs.SetInt ("unlockLevel", 10);
					PlayerPrefs.SetInt ("already_level_unlocked", 10);

				}		

			}

			GPSound.SetActive (false);
			Handheld.Vibrate ();
			levelCompleteSound.GetComponent<AudioSource> ().Play ();
			HideAllGamePlayButtons ();
			Time.timeScale = 0.001f;
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
			levelCompleteDialog.SetActive (true);

			ShowAds ();
		}
	}

	/// <summary>
	/// Reloads within the same scene instead of loading a new one; level 5 is skipped as in Start,
	/// and after level 10 the scene loads again at level 1.
	/// </summary>
	public void NextButtonPressed() {

		enableVehicleSound ();
		playButtonSound ();
		levelCompleteOrFailFlag = false;
		currentLevelNumber++;
		if (currentLevelNumber == 5) {
			currentLevelNumber++;
		}
		if(currentLevelNumber>10)
		{
			// Each stop reports once a scene load, so level 1 starts over from a fresh load.
			PlayerPrefs.SetInt ("ACT_CurrentLevel", 1);
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			return;
		}
		PlayerPrefs.SetInt ("ACT_CurrentLevel", currentLevelNumber);

		SetLevel ();
		ShowNextStop ();
		SetVehicles();
		SpawnVehicle();
		levelCompleteDialog.SetActive (false);
		GPSound.SetActive (true);
		// Restores normal time, left at 0.001 by the level-complete dialog, and then opens the new
		// level's objective dialog.
		StartCoroutine (LoadScreenDisplay ());
	}

	void leftIndication()
	{
		if(leftIndicationFlag)
		{
		}
	}

	/// <summary>
	/// Called by a stop's Parking_Handler_Script. With 3 stops, the first two calls move stopNumber
	/// to 1 and 2, showing that stop and retargeting the arrow; the third makes it 3, equal to the
	/// stop count, so it resets to 0 and completes the level.
	/// </summary>
	public void vehicleReached()
	{
		stopNumber++;

		if (currentLevel.transform.GetChild (2).childCount == stopNumber) {
			stopNumber = 0;
			levelComplete ();
		} 
		else {
			ShowNextStop ();
			setArrow ();
		}


	}

	void levelComplete()
	{
		ShowLevelCompleteDialog ();
	}

	void ShowNextStop()
	{
		Transform allStops = currentLevel.transform.GetChild (2);

		for (int i = 0; i < allStops.childCount; i++) {
			if (i == stopNumber) {
				allStops.GetChild (i).gameObject.SetActive (true);
			} else {
				allStops.GetChild (i).gameObject.SetActive (false);
			}
		}
	}

	void playButtonSound()
	{
		buttonSound.GetComponent<AudioSource> ().Play ();
	}

	public void switchCamera()
	{
		CameraRCC.GetComponent<RCC_Camera> ().ChangeCamera ();
	}

	/// <summary>
	/// Rotates three interstitial placements with the shared MyGameConstants.ads counter: 0 shows
	/// GamePlay and becomes 1, 1 shows GamePlay1 and becomes 2, any other value shows GamePlay2 and
	/// becomes -1, then 0.
	/// </summary>
	void ShowAds()
	{
		if (MyGameConstants.ads == 0) {
			TenlogixAds.getInterestitial ("GamePlay");
		} else if (MyGameConstants.ads == 1) {
			TenlogixAds.getInterestitial ("GamePlay1");
		} else {
			TenlogixAds.getInterestitial ("GamePlay2");
			MyGameConstants.ads = -1;
		}
		MyGameConstants.ads = MyGameConstants.ads + 1;
	}

	void resetMiniCamera()
	{
		Transform allStops = currentLevel.transform.GetChild (2);

		for (int i = 0; i < allStops.childCount; i++) {
			if (i == stopNumber) {
				followMap.startAnimate (allStops.GetChild (i));
			}
		}
	}

	/// <summary>
	/// Vehicle id 3 is skipped; every other vehicle needs an All Audio Sources child.
	/// </summary>
	void disableVehicleSound()
	{
		if (currentVehicleNumber != 3) {
			currentVehicle.transform.FindChild ("All Audio Sources").gameObject.SetActive (false);
		}
	}

	void enableVehicleSound()
	{
		if (currentVehicleNumber != 3) {
			currentVehicle.transform.FindChild ("All Audio Sources").gameObject.SetActive (true);
		}
	}



	
}
