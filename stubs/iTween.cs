// Stand-in for iTween, which cannot be had here: MoveTo moves the object in a straight line to the
// point over that many seconds of game time.
using UnityEngine;

public class iTween : MonoBehaviour {
	private Vector3 from;
	private Vector3 to;
	private float time;
	private float elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time) {
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.time = time;
	}

	void Update() {
		elapsed += Time.deltaTime;
		transform.position = Vector3.Lerp(from, to, elapsed / time);
		if (elapsed >= time) {
			Destroy(this);
		}
	}
}
