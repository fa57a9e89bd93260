/*
 * Delivers one basket per parking task, driven by the shared TaskCounter.currentTask. The
 * vehicle's front and back markers (tags "FC" and "BC") must both stay inside the trigger for one
 * second while the bar fills. Then the camera is raised and OnParking checks the basket for the
 * current task. An active basket is sent to its receiver and counted as got; an inactive one
 * counts as dropped, with a message and a lowered camera. Either way the task number moves on by
 * one and this spot hides itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ParkingFood : MonoBehaviour {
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
        // The level is reread every frame, so OnParking, which reads no level of its own, sees the
        // current one.
        levelNo = PlayerPrefs.GetInt("levelNumber");

        if (checkTheBar) {
			// At 0.04 per frame, 25 frames fill the bar from 0 to 1.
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
		// Both markers must be inside together, and Parked blocks a second delay while they stay.
		if (BC && FC && !Parked){
			Parked = true;
			StartCoroutine ("OnParkingDelay");
		}
	}
	void OnTriggerExit(Collider collider)
	{
		if (collider.gameObject.tag == "FC") {
			FC = false;
          
            // Either marker leaving during the second cancels the delay and empties the bar.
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
        if (TaskCounter.currentTask == 1)
        {
            // The basket's active state decides the outcome; GotBasket is later read to pick a
            // smile or a weep sprite.
            if (Basket1.activeSelf)
            {
                TaskCounter.GotBasket = true;
                Basket1.GetComponent<BasketReached>().Reached(Reciever1.transform);
            }
            else
            {
                TaskCounter.GotBasket = false;
                Basket1.GetComponent<BasketReached>().StopMove();
                Debug.Log("OOOOPSS!");
                FallenText.text = "Oops!";
                // "Oops!" shows for one second; OnProductFallen then swaps in the dropped text and
                // cancels the repeat, so it runs only once.
                InvokeRepeating("OnProductFallen", 1f, 1f);
                // Height 2 brings the view down; unlike tasks 2 to 5, this branch leaves the
                // vehicle's isKinematic setting as it is.
                camera.height = 2;
                checkTheBar = false;
                bar.localScale = new Vector3(0, bar.localScale.y, bar.localScale.z);

            }
			TaskCounter.currentTask = 2;

            // Levels 2 and 5 record food progress: task 1 stores 1 unless 2 is already stored. For
            // example, on level 2 with nothing stored the key becomes 1, task 2 then writes 2, and
            // a later task 1 keeps the 2.
            if (PlayerPrefs.GetInt("Level2Food") == 2 && levelNo == 2)
            {
                Debug.Log("Already 2 food ahs been given");
            }
            else if (levelNo == 2)
            {
                PlayerPrefs.SetInt("Level2Food", 1);
            }
            if (PlayerPrefs.GetInt("Level5Food") == 2 && levelNo == 5)
            {
                Debug.Log("5Already 2 food ahs been given");
            }
            else if (levelNo == 5)
            {
                PlayerPrefs.SetInt("Level5Food", 1);
            }
        } else if (TaskCounter.currentTask == 2)
        {
            if (Basket2.activeSelf)
            {
                TaskCounter.GotBasket = true;
                Basket2.GetComponent<BasketReached>().Reached(Reciever2.transform);
                // Only the second basket ends the level, and it does so one second later; tasks 3
                // to 5 just move the counter on. The camera runs the wait, as this spot is hidden
                // below and would stop it.
                camera.StartCoroutine(levelCompleted());
            }
            else
            {
                TaskCounter.GotBasket = false;
                Basket2.GetComponent<BasketReached>().StopMove();
                Debug.Log("OOOOPSS!");
                FallenText.text = "Oops!";
                InvokeRepeating("OnProductFallen", 1f, 1f);
                vehicle.rigidbody.isKinematic = false;
                camera.height = 2;
                checkTheBar = false;
                bar.localScale = new Vector3(0, bar.localScale.y, bar.localScale.z);

            }
            // Task 2 writes 2 for levels 2 and 5 whether or not its basket arrived.
            TaskCounter.currentTask = 3;
            if (levelNo == 2)
            {
                PlayerPrefs.SetInt("Level2Food", 2);
            }
            if (levelNo == 5)
            {
                PlayerPrefs.SetInt("Level5Food", 2);
            }
        } else if (TaskCounter.currentTask == 3)
        {
            if (Basket3.activeSelf)
            {
                TaskCounter.GotBasket = true;
                Basket3.GetComponent<BasketReached>().Reached(Reciever3.transform);
            }
            else
            {
                TaskCounter.GotBasket = false;
                Basket3.GetComponent<BasketReached>().StopMove();
                Debug.Log("OOOOPSS!");
                FallenText.text = "Oops!";
                InvokeRepeating("OnProductFallen", 1f, 1f);
                vehicle.rigidbody.isKinematic = false;
                camera.height = 2;
                checkTheBar = false;
                bar.localScale = new Vector3(0, bar.localScale.y, bar.localScale.z);

            }
            TaskCounter.currentTask = 4;
        } else if (TaskCounter.currentTask == 4)
        {
            if (Basket4.activeSelf)
            {
                TaskCounter.GotBasket = true;
                Basket4.GetComponent<BasketReached>().Reached(Reciever4.transform);
            }
            else
            {
                TaskCounter.GotBasket = false;
                Basket4.GetComponent<BasketReached>().StopMove();
                Debug.Log("OOOOPSS!");
                FallenText.text = "Oops!";
                InvokeRepeating("OnProductFallen", 1f, 1f);
                vehicle.rigidbody.isKinematic = false;
                camera.height = 2;
                checkTheBar = false;
                bar.localScale = new Vector3(0, bar.localScale.y, bar.localScale.z);

            }
            TaskCounter.currentTask = 5;
        } else if (TaskCounter.currentTask == 5)
        {
            if (Basket5.activeSelf)
            {
                TaskCounter.GotBasket = true;
                Basket5.GetComponent<BasketReached>().Reached(Reciever5.transform);
            }
            else
            {
                TaskCounter.GotBasket = false;
                Basket5.GetComponent<BasketReached>().StopMove();
                Debug.Log("OOOOPSS!");
                FallenText.text = "Oops!";
                InvokeRepeating("OnProductFallen", 1f, 1f);
                vehicle.rigidbody.isKinematic = false;
                camera.height = 2;
                checkTheBar = false;
                bar.localScale = new Vector3(0, bar.localScale.y, bar.localScale.z);

            }
            // After task 5 the counter reads 6, which no branch here or in ParkingHandling
            // handles, so no further spot is shown.
            TaskCounter.currentTask = 6;
        }

        // Hiding this spot stops its coroutines and trigger events; ParkingHandling then activates
        // the spot for the new task on its next Update.
        gameObject.SetActive(false);
	}
	IEnumerator OnParkingDelay() {
		checkTheBar = true;
		yield return new WaitForSeconds (1);
        // The camera is raised before OnParking, which lowers it to 2 on a drop.
        camera.height = 5;
		checkTheBar = false;
		bar.localScale = new Vector3 (0, bar.localScale.y, bar.localScale.z);
		OnParking ();
	}
	/// <summary>
	/// Called by InvokeRepeating after one second; CancelInvoke stops all pending invokes on this
	/// component, so the text changes only once.
	/// </summary>
	void OnProductFallen()
	{
		Debug.Log("After");
		FallenText.text = " Food Dropped ";
		CancelInvoke ();
	}
   
	
	IEnumerator levelCompleted()
	{
		yield return new WaitForSeconds(1);
		GamePlayValues.islevelCompleted = true;
		
	}
}
