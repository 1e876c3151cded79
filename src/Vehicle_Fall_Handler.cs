/*
 * Ends the level as failed when a collider tagged Vehicle or Plane enters this trigger, through
 * the gameplay handler's ShowLevelFailDialog.
 */
using UnityEngine;

public class Vehicle_Fall_Handler : MonoBehaviour {

	public GameObject gamePlay;

	void OnTriggerEnter(Collider collider)
	{
		Gameplay_Script_Handler instance = null;
		if (collider.gameObject.transform.tag.Equals("Vehicle") || collider.gameObject.transform.tag.Equals("Plane")) {
			instance = gamePlay.GetComponent<Gameplay_Script_Handler> ();
		}
		if (instance != null) {
			instance.ShowLevelFailDialog ();
		}
	}
}
