/*
 * Holds a single GameObject reference, Tank, assigned in the Inspector.
 */
using UnityEngine;

public class accessVehicles : MonoBehaviour {
	public GameObject Tank; 
}
