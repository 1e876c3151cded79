using UnityEngine;

/// <summary>
/// Steers the C130: each frame it turns about its up axis by the tilt less the zero point that
/// calibration sends, so a device held as when calibrated flies straight.
/// </summary>
public class Plane_Handler_Script : MonoBehaviour {

	public float turnSpeed = 30;
	private float initialAccelValue;

	void Update () {
		transform.Rotate (Vector3.up, (Input.acceleration.x - initialAccelValue) * turnSpeed * Time.deltaTime);
	}

	public void SetInitialAccelValue(float accelValue) {
		initialAccelValue = accelValue;
	}
}
