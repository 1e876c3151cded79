// Stand-in for the car controller package (RCC_*), which cannot be had here: no car physics; it
// keeps the flags that the scripts set, the camera's player car and its view.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {
	public bool canControl;
	public bool engineRunning;
}

public class RCC_Camera : MonoBehaviour {
	public enum CameraMode { TPS, FPS, WHEEL, FIXED }
	public CameraMode cameraMode;
	public GameObject playerCar;

	public void SetPlayerCar(GameObject car) {
		playerCar = car;
	}

	/// <summary>
	/// Cycles the views in order, back to the first after the last.
	/// </summary>
	public void ChangeCamera() {
		cameraMode = (CameraMode)(((int)cameraMode + 1) % 4);
	}
}
