/*
 * Turns a stop trigger into an arrival report: while a vehicle stays inside, a UI bar fills at 0.3
 * per second, and when full it reports to Gameplay_Script_Handler.vehicleReached. A collider
 * tagged Plane reports at once without filling.
 */
using UnityEngine;
using UnityEngine.UI;

public class Parking_Handler_Script : MonoBehaviour {

	private bool startFilling;
	private bool once;
	public bool isParked;
	private GameObject vehicleParent;
	public GameObject parkingFill;
	public GameObject gamePlayHandler;



	void Start () {
		isParked = false;
		startFilling = false;
	}

	// Update is called once per frame
	void Update () {
		// From 0, filling takes about 3.3 seconds of game time; once is never cleared, so this
		// path reports at most once, and the bar drops to 0 whenever filling stops.
		if (!once && startFilling && !isParked) {
			if (parkingFill.GetComponent<Image> ().fillAmount < 1) {
				parkingFill.GetComponent<Image> ().fillAmount += 0.3f * Time.deltaTime;
			} 
			else {
				once = true;
				parkingFill.SetActive (false);
				gamePlayHandler.GetComponent<Gameplay_Script_Handler> ().vehicleReached ();
			}

		} else {
			parkingFill.GetComponent<Image>().fillAmount = 0;
		}
	}

	void OnTriggerEnter(Collider collider)
	{
	    if (collider.gameObject.transform.tag.Equals("Plane")) {
			parkingFill.GetComponent<Image> ().fillAmount = 1;
			gamePlayHandler.GetComponent<Gameplay_Script_Handler> ().vehicleReached ();
			return;
		}
		// The collider's root must carry Vehicle_Handler_Script; filling starts only when its
		// currentVehicle is set.
		vehicleParent = collider.transform.root.GetComponent<Vehicle_Handler_Script>().currentVehicle;
		if (vehicleParent) {
			parkingFill.SetActive (true);
			startFilling = true;

		}

	}

	void OnTriggerExit(Collider collider)
	{
		GameObject curVehicle = collider.transform.root.GetComponent<Vehicle_Handler_Script>().currentVehicle;
		if (curVehicle) {
			parkingFill.SetActive (false);
			startFilling = false;
		}
	}

	void LevelComplete()
	{
		Destroy (gameObject);
	}
}
