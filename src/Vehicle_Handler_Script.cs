/*
 * Configures four vehicles from a level's LevelModel, with ids 0 to 3 mapping to cargo, truck,
 * tank and plane. setVehicleAccordingly switches physics on or off for one vehicle and toggles its
 * colliders, load and animations. setCurrentVehicle records which object counts as the current
 * vehicle. The LevelModel read last is kept in levelModel.
 */
using UnityEngine;

public class Vehicle_Handler_Script : MonoBehaviour {
	//1. Cargo - array[0], 2. Truck - array[1], 3. Tank - array[2], 4. Aeroplane - array[3]
	//OBJECTS
	public GameObject cargo;
	public GameObject truck;
	public GameObject truckTrailer;
	public GameObject tank;
	public GameObject tankTruckCollider;
	public GameObject tankBigCollider;
	public GameObject tankTruckAnimation;

	public GameObject sampleTank;

	public GameObject plane;
	public GameObject staticPlane;
	[HideInInspector]
	public GameObject currentVehicle;

	private LevelModel levelModel;

	/// <summary>
	/// An id outside 0 to 3 changes nothing except hiding the static plane.
	/// </summary>
	public void setVehicleAccordingly(int vehicleId, GameObject level, bool isCurrentVehicle = false) {
		levelModel = level.GetComponent<LevelModel>();
		// The static plane is hidden on every call, so only a plane call with a shown but
		// uncontrollable plane leaves it visible.
		staticPlane.SetActive(false);
		switch(vehicleId) {
		case 0: //Cargo
			// A non-controllable vehicle is made kinematic, so physics cannot move it.
			if(!levelModel.isCargoTruckControlable) {
				cargo.GetComponent<Rigidbody>().isKinematic = true;
			} else {
				cargo.GetComponent<Rigidbody>().isKinematic = false;
			}

			if(levelModel.hasCargo) {
				cargo.transform.GetChild(0).gameObject.SetActive(true);
			} else {
				cargo.transform.GetChild(0).gameObject.SetActive(false);
			}
			break;
		case 1: //Truck
			// When not controllable, the truck is parked: the small collider replaces the big one,
			// truck and trailer are frozen, and the Jack_Open animation plays.
			if(!levelModel.isTankTruckControlable) {
				tankTruckCollider.SetActive(true);
				tankBigCollider.SetActive(false);
				truck.GetComponent<Rigidbody>().isKinematic = true;
				truckTrailer.GetComponent<Rigidbody>().isKinematic = true;
				tankTruckAnimation.GetComponent<Animation>().Play("Jack_Open");
			} else {
				tankTruckCollider.SetActive(false);
				tankBigCollider.SetActive(true);
				truckTrailer.GetComponent<Rigidbody>().isKinematic = false;
				truck.GetComponent<Rigidbody>().isKinematic = false;
				// Even in this case the car controller is left unable to take input, so physics
				// moves the truck but input does not.
				truck.GetComponent<RCC_CarControllerV3>().canControl = false;
				tankTruckAnimation.GetComponent<Animation>().Play("Jack_Idle");
			}
			
			if(levelModel.hasTank) {
				sampleTank.SetActive(true);
			} else {
				sampleTank.SetActive(false);
			}
			break;
		case 2: //Tank
			if(!levelModel.isTankControlable) {
				tank.GetComponent<Rigidbody>().isKinematic = true;
			} else {
				tank.GetComponent<Rigidbody>().isKinematic = false;
			}
			break;
		case 3: //Plane
			if(levelModel.showPlane) {
				if(levelModel.isPlaneControlable) {
					plane.SetActive(true);
					plane.GetComponent<Animation>().Play("Flap_Closed");
				} else {
					plane.SetActive(false);
					staticPlane.SetActive(true);
					staticPlane.GetComponent<Animation>().Play("Flap_Opened");
				}
			} else {
				plane.SetActive(false);
				staticPlane.SetActive(false);
			}
			break;
		}
	}

	/// <summary>
	/// Only the trailer's Rigidbody is switched; the truck itself is unaffected.
	/// </summary>
	public void setKinametic(bool flag) {
		truckTrailer.GetComponent<Rigidbody>().isKinematic = flag;
	}

	public void setCurrentVehicle(int vehicleId) {
		switch(vehicleId) {
		case 0: 
			currentVehicle = cargo;
			break;
		case 1:
			currentVehicle = truck;
			break;
		case 2:
			currentVehicle = tank;
			break;
		case 3:
			currentVehicle = plane;
			break;
		}
	}
}
