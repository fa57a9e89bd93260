/*
 * Ends a parking task once the vehicle's front and back markers (colliders tagged "FC" and "BC")
 * are both inside this trigger. Their entry starts a one-second delay while Update grows the bar,
 * and if either marker leaves, the delay stops and the bar empties. When the delay ends, the
 * vehicle is frozen and OnParking runs. On task 2 it finishes the level; otherwise, if the
 * "Parking1" object is active, it moves the shared TaskCounter on to task 2.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Parking : MonoBehaviour {
	private bool FC;
	private bool BC;
	private bool checkTheBar;
	public RectTransform bar;
	public bool Parked;

	public GameObject Reciever1;
	public GameObject Basket1;

	public GameObject Reciever2;
	public GameObject Basket2;

	public GameObject Reciever3;
	public GameObject Basket3;

	public GameObject Reciever4;
	public GameObject Basket4;

	public GameObject Reciever5;
	public GameObject Basket5;
    public GameObject vehicle;
    public SmoothFollowCSharp camera;
    public Text FallenText;
    int levelNo;

    void Start () {
		
	}

    void Update() {
		// The bar grows 0.04 per frame, so from 0 it reaches 1 after 25 frames and then stops
		// growing.
		if (checkTheBar) {
			if(bar.localScale.x < 1)
				bar.localScale = new Vector3(bar.localScale.x + 0.04f, bar.localScale.y,bar.localScale.z);
		}
	}
	void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag == "FC") {
			FC = true;
		}
		if (collider.gameObject.tag == "BC") {
			BC = true;
		}
		// Parked keeps a second entry from starting a second delay while the vehicle stays.
		if (BC && FC && !Parked){
			Parked = true;
			StartCoroutine ("OnParkingDelay");
		}
	}
	void OnTriggerExit(Collider collider)
	{
		if (collider.gameObject.tag == "FC") {
			FC = false;
			// Leaving before the second is up cancels the delay; Parked is still true after the
			// delay ends, so a later exit also resets the bar.
			if (Parked) {
				Parked = false;
				StopAllCoroutines ();
				bar.localScale = new Vector3 (0, bar.localScale.y, bar.localScale.z);
				checkTheBar = false;
			}
		}
		if (collider.gameObject.tag == "BC") {
			BC = false;
			if (Parked) {
				Parked = false;
				StopAllCoroutines ();
				bar.localScale = new Vector3 (0, bar.localScale.y, bar.localScale.z);
				checkTheBar = false;
			}
		}
	}
	void OnParking()
	{
        levelNo = PlayerPrefs.GetInt("levelNumber");

        if (TaskCounter.currentTask == 2)
        {             
			Reciever2.SetActive(true);
			Debug.Log("Completed");

            int patientsTreated = 0;
            if (levelNo == 3)
            {
                patientsTreated = PlayerPrefs.GetInt("Level3PatientsTreated");
            }
            else if (levelNo == 6)
            {
                patientsTreated = PlayerPrefs.GetInt("Level6PatientsTreated");
            }
            // A stored count of 0 becomes 2, and any other count is written back unchanged. For
            // example, on level 4 no key is read, so 0 becomes 2 and is saved under the level 3
            // key.
            if (patientsTreated == 0)
            {
                patientsTreated = 2;
            }

            if (levelNo == 6)
            {
                PlayerPrefs.SetInt("Level6PatientsTreated", patientsTreated);
            }
            else
            {
                PlayerPrefs.SetInt("Level3PatientsTreated", patientsTreated);
            }

            GamePlayValues.islevelCompleted = true;
        } else if(GameObject.Find("Parking1").activeSelf){
			GameObject.Find("Parking1").SetActive(false);
			TaskCounter.currentTask = 2;
			GameObject.Find("Reciever1").SetActive(false);
			Debug.Log ("TaskCounter.currentTask : " + TaskCounter.currentTask);
		}
	}
	IEnumerator OnParkingDelay() {
		checkTheBar = true;
		yield return new WaitForSeconds (1);
		vehicle.rigidbody.isKinematic = true;
		checkTheBar = false;
		bar.localScale = new Vector3 (0, bar.localScale.y, bar.localScale.z);
		OnParking ();
	}
    void OnProductFallen()
    {
        Debug.Log("After");
        FallenText.text = string.Empty;
        CancelInvoke();
    }


    IEnumerator levelCompleted()
    {
        yield return new WaitForSeconds(1);
        GamePlayValues.islevelCompleted = true;
    }
}
