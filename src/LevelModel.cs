/*
 * Per-level settings, read by Vehicle_Handler_Script to decide which vehicles are physics-driven,
 * shown or loaded.
 */
using UnityEngine;

public class LevelModel : MonoBehaviour {
	//1. Cargo
	//2. Truck
	//3. Tank
	//4. Aeroplane
	//vehicle control
	public int[] vehicleIds;
	public bool isCargoTruckControlable;
	public bool isTankTruckControlable;
	public bool isTankControlable;
	public bool isPlaneControlable;
	public bool showPlane;
	public bool showTankTruck;
	public bool hasTank;
	public bool hasCargo;

	public string objectiveText = string.Empty;
}
