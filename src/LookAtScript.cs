/*
 * Turns this object every frame to face one of three targets, chosen by the shared
 * SkidAreacontroller.insidePoints count in bands of thirteen.
 */
using UnityEngine;

public class LookAtScript : MonoBehaviour {
	public Transform rectangle1;
	public Transform rectangle2;
	public Transform rectangle3;

	void Start () {
			this.transform.LookAt(rectangle1);
	}

	void Update () {
		if (SkidAreacontroller.insidePoints < 13) {
			this.transform.LookAt(rectangle1);
		}

		// For example, a count of 20 falls in the 13 to 25 band, so the object faces rectangle2.
		if (SkidAreacontroller.insidePoints >= 13 && SkidAreacontroller.insidePoints < 26) {
			this.transform.LookAt(rectangle2);
		}

		if (SkidAreacontroller.insidePoints >= 26) {
			this.transform.LookAt(rectangle3);
		}
	}
}
