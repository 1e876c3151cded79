/*
 * Drives the main menu and level selection: it plays the loading animation, toggles between the
 * main screen and the level list, and enables one level button per unlocked level from the
 * unlockLevel preference. Purchases start through AndroidInAppPurchases with this object as
 * listener, and PurchaseSuccessful either removes ads or unlocks every level. Choosing a level
 * stores it in ACT_CurrentLevel and loads the GamePlay scene, whose handler reads it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SelteMex;
using TorlaRa;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;	

public class Menus_Script_Handler : MonoBehaviour, IinAppPurchaseEvents {

	public GameObject PlayButton;
	public GameObject arrows;
	public GameObject panel;
	public GameObject inAppSheet;
	public GameObject RemoveAdsButton;
	public GameObject loadingScreenObject;
	public GameObject main_menu_screen;
	public GameObject level_selection;
	public GameObject unlockAllButton;
	public GameObject app_invite;
	public GameObject restore;

	public Sprite arrow_down;
	public Sprite arrow_up;
	public int movement_up_down;
	public GameObject[] level;
	private int playerPrefUnlockValue;
	private Color aplhaValue;
	private Image img;
	public bool inLevelSelection;
	public AndroidInAppPurchases aiap;

	void Start()
	{
		// timeScale persists across scene loads, so it is reset in case gameplay left it slowed.
		Time.timeScale = 1;
		Application.targetFrameRate = 100;

		StartCoroutine(loadScreenDisplay ());
		if (TenlogixAds.areAllAdsRemoved ()) {
			RemoveAdsButton.SetActive (false);
		}
	}

	IEnumerator loadScreenDisplay()
	{
		// WaitForSeconds uses scaled time, so the 0.2-second frame steps need timeScale 1.
		Time.timeScale = 1;
		loadingScreenObject.SetActive (true);
		Transform loadingChild = loadingScreenObject.transform.GetChild (0);
		loadingChild.GetChild (loadingChild.childCount - 1).gameObject.SetActive (false);

		for (int i = 0; i < loadingChild.childCount; i++) {
			loadingChild.GetChild (i).gameObject.SetActive (true);
			if(i>0)
			{
				loadingChild.GetChild (i - 1).gameObject.SetActive(false); 
			}
			yield return new WaitForSeconds (0.2f);
		}
		loadingScreenObject.SetActive (false);
	}

	/// <summary>
	/// Escape asks for the exit ad on the main screen and returns to the main screen from level
	/// selection.
	/// </summary>
	void Update () {
		if (!inLevelSelection) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				TenlogixAds.getExitAd ("MainMenu");

			}
		}
		else if(Input.GetKeyDown (KeyCode.Escape))
		{
			backButton ();
		}
	}

	/// <summary>
	/// Presses cycle the counter 1, 2, 0: the first press pops the panel up with the down arrow,
	/// the second pops it down with the up arrow and resets the counter.
	/// </summary>
	public void movement_of_other_Buttons(){
		movement_up_down++;
		if (movement_up_down==1) {

			arrows.GetComponent<Image> ().transform.GetChild (0).gameObject.GetComponent<Image>().sprite = arrow_down;
			panel.GetComponent<Animator> ().SetBool ("pop_up", true);
			panel.GetComponent<Animator> ().SetBool ("pop_down", false);
		}

		if (movement_up_down==2) {

			arrows.GetComponent<Image> ().transform.GetChild (0).gameObject.GetComponent<Image>().sprite = arrow_up;

			panel.GetComponent<Animator> ().SetBool ("pop_down", true);
			panel.GetComponent<Animator> ().SetBool ("pop_up", false);
			movement_up_down = 0;
		}
	}

	IEnumerator turn_off() {
		yield return new WaitForSeconds(0.25f);
		panel.SetActive (false);
	}

	public void rateUSButton() {
		TenlogixAds.logScreen ("Rate us Cliked");
		TenlogixAds.RateApp ();
	}

	public void moreAppsButton() {
		TenlogixAds.logScreen ("More apps Clicked");
		TenlogixAds.OpenMoreApps ();
	}

	/// <summary>
	/// The two checks are independent: SKUs[0] removes ads, SKUs[1] sets unlockLevel to the number
	/// of level buttons and enables all of them.
	/// </summary>
	public void PurchaseSuccessful(string Id)
	{
		if(Id.Equals(aiap.SKUs[0]))
		{
			TenlogixAds.logScreen ("In App For Remove Ads was Purchased Successfully");
			RemoveAdsButton.SetActive(false);
			TenlogixAds.removeAllAds();
		}
		if(Id.Equals(aiap.SKUs[1]))
		{
			TenlogixAds.logScreen ("In App For Unlock All Levels was Purchased Successfully");
			PlayerPrefs.SetInt("unlockLevel",level.Length);
			unlockAllButton.SetActive(false);
			for(int i=0;i<PlayerPrefs.GetInt("unlockLevel");i++)
			{
				level[i].transform.GetChild(0).gameObject.SetActive(false);
				level[i].GetComponent<Button>().interactable = true;
			}
		}


	}

	public void RemoveAdsButtonPressed()
	{
		TenlogixAds.logScreen ("User pressed Remove ads button");
		handlerIAPItem (aiap.SKUs[0]);
	}

	/// <summary>
	/// Passing this registers the menu as the listener whose PurchaseSuccessful runs on a completed
	/// purchase.
	/// </summary>
	public void handlerIAPItem(string id)
	{
		AndroidInAppPurchases.PurchaseItem(id, this);
	}

	public void playButton()
	{
		main_menu_screen.SetActive (false);
		level_selection.SetActive (true);
		inLevelSelection = true;
		level_selection_initaliztion ();
	}

	public void RestoreButtonClick()
	{
	}

	void OnApplicationQuit() {
		TenlogixAds.onApplicationQuit ();
	}


	void OnApplicationPause(bool isPaused) {
		TenlogixAds.onApplicationPause(isPaused);
	}

	void onApplicationResume(bool isPaused){
		if(isPaused)
		TenlogixAds.onApplicationResume ();
	}

	public void level_selection_initaliztion(){
		Time.timeScale = 1;
		if(PlayerPrefs.GetInt("unlockLevel") >= level.Length){
			unlockAllButton.SetActive(false);
		}
		TenlogixAds.logScreen ("Showing : " + Application.loadedLevelName);
		levelCheck ();
	}

	public void levelCheck()
	{
		// Defaults to 1, so the first level button is always enabled; with unlockLevel 4, buttons
		// 0 to 3 lose their first child and become clickable.
		playerPrefUnlockValue = PlayerPrefs.GetInt("unlockLevel", 1);
		for (int i = 0; i < playerPrefUnlockValue; i++) {
			level [i].transform.GetChild (0).gameObject.SetActive (false);
			level [i].GetComponent<Button> ().interactable = true;
		}
	}

	public void PlayLevel(int levelNum)
	{
		// Gameplay Start remaps this value: 5 becomes 6 and anything above 10 becomes 1.
		PlayerPrefs.SetInt ("ACT_CurrentLevel", levelNum);
		StartCoroutine (loadScreenDisplay());
		Application.LoadLevel ("GamePlay");
	}

	public void backButton()
	{
		main_menu_screen.SetActive(true);
		level_selection.SetActive (false);
		inLevelSelection = false;
	}

	public void unlockAllButtonPressed()
	{
		TenlogixAds.logScreen ("User pressed unlock all levels button");
		handlerIAPItem (aiap.SKUs[1]);
	}


}
