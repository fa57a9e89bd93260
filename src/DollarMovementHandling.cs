/*
 * Each time the object is enabled, it glides toward the target's x and y. After 2.5 seconds it
 * snaps back to where it started and deactivates itself, so enabling it again replays the move.
 */
using UnityEngine;
using System.Collections;

public class DollarMovementHandling : MonoBehaviour {

	public Transform target;
	Vector3 startingPosition;
	float deltaX,deltaY;

	// Use this for initialization
	void OnEnable ()
	{
		startingPosition = transform.position;
		StartCoroutine ("Disappear");
		deltaX = transform.position.x;
		deltaY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame the lerp covers a fraction 2 * deltaTime of the remaining gap, so the motion
		// eases out as it nears the target. The z coordinate is forced to 0.
		deltaX = Mathf.Lerp(deltaX,target.position.x,2 * Time.deltaTime);
		deltaY = Mathf.Lerp(deltaY,target.position.y,2 * Time.deltaTime);
		transform.position = new Vector3 (deltaX, deltaY, 0);
	}

	IEnumerator Disappear()
	{
		yield return new WaitForSeconds(2.5f);
		transform.position = startingPosition;
		this.gameObject.SetActive(false);
	}
}
