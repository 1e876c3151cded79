/*
 * Runs a one-time tilt calibration from a button: it hides the button's first child, shows a
 * countdown child, and after three seconds reads the device's x acceleration. It then sends that
 * value to the object named C130, switches the canvas through the gameplay handler and disables
 * this object. Start must run first so that gamePlayScript is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InputSetupScript : MonoBehaviour {
	public GameObject gamePlayHandler;
	private Gameplay_Script_Handler gamePlayScript;
	private float initialAccelVal;
	private Text timerText;
	// Use this for initialization
	void Start () {
		gamePlayScript = gamePlayHandler.GetComponent<Gameplay_Script_Handler>();
	}

	public void CallibrateInput(Transform button) {
		// A hidden first child means calibration has already begun, so repeated taps do nothing.
		if(!button.GetChild(0).gameObject.activeSelf)
			return;

		button.GetChild(0).gameObject.SetActive(false);

		GameObject timer = button.GetChild(1).gameObject;
		timer.SetActive(true);

		timerText = timer.GetComponent<Text>();
		StartCoroutine(TimerText(1));

		StartCoroutine(SetInitialAccelVal(3));
	}

	IEnumerator TimerText(float delay) {
		yield return new WaitForSeconds(delay);
		// Each tick lowers the displayed number by one and restarts itself a second later.
		timerText.text = (int.Parse(timerText.text) - 1) + "";
		StartCoroutine(TimerText(1));
	}

	IEnumerator SetInitialAccelVal(float delay) {
		yield return new WaitForSeconds(delay);
		initialAccelVal = Input.acceleration.x;
		GameObject.Find("C130").SendMessage("SetInitialAccelValue", initialAccelVal);
		//Clear callibration
		//Play Game = Continue to Config
		gamePlayScript.SetCanvas();
		gameObject.SetActive(false);
	}

}
