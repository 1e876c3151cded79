/*
 * Drives a minimap camera. startAnimate places it 900 units above a destination and grows its
 * orthographic size from 220 to 650 in ten steps of 43, one every 0.2 seconds. It then tweens over
 * 12.5 seconds to 650 units above the target and follows it from then on in LateUpdate.
 * changeTarget must be called before the tween starts, since target begins unset.
 */
using UnityEngine;
using System.Collections;

public class followMiniMap : MonoBehaviour {
	public Transform targetTank;
	public Transform targetCargo;
	public Transform targetTruck;
	private Transform target;
	public bool transformSetFlag;

	void LateUpdate () 
	{
		if(transformSetFlag)
			gameObject.transform.position = new Vector3(target.position.x, target.position.y + 650, target.position.z);
	}

	public void startAnimate(Transform destinationDot) {
		gameObject.GetComponent<Camera>().orthographicSize = 220;
		Vector3 position = destinationDot.position;
		gameObject.transform.position = new Vector3(position.x, position.y + 900, position.z);
		StartCoroutine("resizeCam");
	}

	IEnumerator resizeCam() {
		for(int i=0; i<10; i++) {
			gameObject.GetComponent<Camera>().orthographicSize += 43;
			yield return new WaitForSeconds(0.2f);
		}
		iTween.MoveTo(gameObject, new Vector3(target.position.x, target.position.y + 650, target.position.z), 12.5f);
		yield return new WaitForSeconds(12.5f);
		transformSetFlag = true;
	}

	/// <summary>
	/// Id 0 and any unknown id fall back to the cargo.
	/// </summary>
	public void changeTarget(int id) {
		switch(id) {
		case 0:
		default:
			target = targetCargo;
			break;
		case 1:
			target = targetTruck;
			break;
		case 2:
			target = targetTank;
			break;
		}
	}
}
