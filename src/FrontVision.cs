using UnityEngine;
using System.Collections;

/// <summary>
/// A label that rises while facing Cam and hides itself one second after each enable.
/// </summary>
public class FrontVision : MonoBehaviour {

	public Transform Cam;
	// Use this for initialization
	void OnEnable ()
	{
		StartCoroutine ("StopGeneration");
	}

	// Update is called once per frame
	void Update () {
		// This step is per frame, not scaled by deltaTime: at 60 fps the label rises 0.06 units
		// per second.
		transform.position = new Vector3(transform.position.x,transform.position.y + 0.001f,transform.position.z);
		transform.LookAt(Cam);
	}

	IEnumerator StopGeneration()
	{
		yield return new  WaitForSeconds(1f);
		this.gameObject.SetActive(false);
	}
}
