/*
 * Fails the level in two ways. A collision with anything tagged Hill opens the fail dialog at
 * once. Entering a trigger named OceanWater freezes this body, and after 0.75 seconds hides the
 * controls object and opens the dialog. collisionTimer is only ever reset to zero when a collision
 * or trigger ends.
 */
using UnityEngine;
using System.Collections;

public class PlaneCollisionDetection : MonoBehaviour {
	public GameObject controls;
	public GameObject brake;
	public GameObject gamePlay;

	private float collisionTimer;

	void Start () {
	
	}

	void OnCollisionEnter(Collision collision){
		Debug.Log("Collision: " + collision.transform.tag);
		if(collision.transform.tag.Equals("Hill")) {
			Debug.Log("here");
			gamePlay.GetComponent<Gameplay_Script_Handler>().ShowLevelFailDialog();
		} else if(collision.transform.tag.Equals("Road")) {
		}
	}
	
	void OnCollisionStay(Collision collisionInfo){
		
	}
	
	void OnCollisionExit(Collision collisionInfo){
		if(collisionInfo.transform.tag.Equals("Road")) {
		}
		collisionTimer = 0;
	}

	void OnTriggerEnter(Collider other) {
		if(other.transform.name.Equals("OceanWater")) {
			StartCoroutine(ShowLevelFailDialog(0.75f));
			// The Rigidbody is optional; making it kinematic stops physics moving the body during
			// the delay.
			if(gameObject.GetComponent<Rigidbody>() != null) {
				GetComponent<Rigidbody>().isKinematic = true;
			}
		}
	}
	
	void OnTriggerStay(Collider other) {
		
	}
	
	void OnTriggerExit(Collider other) {
		collisionTimer = 0;
	}

	IEnumerator ShowLevelFailDialog(float delay) {
		yield return new WaitForSeconds(delay);
		if(controls.activeSelf) {
			controls.SetActive(false);
		}
		gamePlay.GetComponent<Gameplay_Script_Handler>().ShowLevelFailDialog();
	}
}
