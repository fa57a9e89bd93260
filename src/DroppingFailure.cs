/*
 * When this body collides with anything tagged "NotToBeCollided", fallenText is shown for one
 * second. After that, both the text and this object are hidden and GamePlayValues.isLevelFailed is
 * set.
 */
using UnityEngine;
using System.Collections;

public class DroppingFailure : MonoBehaviour {
	public GameObject fallenText;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision)
	{
		Debug.Log (collision.collider.gameObject.name);
		if (collision.collider.gameObject.tag == "NotToBeCollided") {
			StartCoroutine ("Disappear");
			fallenText.SetActive(true);
		}
	}

	IEnumerator Disappear()
	{
		yield return new WaitForSeconds(1);
		fallenText.SetActive (false);
		this.gameObject.SetActive (false);
		GamePlayValues.isLevelFailed = true;
	}
}
