/*
 * Shows one parking spot at a time, chosen by the shared TaskCounter.currentTask, which Start
 * resets to 1. Each frame, for a task n from 1 to 5, an inactive ParkingSpot[n-1] is activated and
 * this object's first child is placed 5 units below it. Once the spot is active the check fails,
 * so nothing moves again. Tasks outside 1 to 5 change nothing.
 */
using UnityEngine;

public class ParkingHandling : MonoBehaviour 
{
	public GameObject[] ParkingSpot;
	void Start () {
		TaskCounter.currentTask = 1;
	}
	
	// Update is called once per frame
	void Update () {
        if (TaskCounter.currentTask == 1 && !ParkingSpot[0].activeSelf)
        {
            ParkingSpot[0].SetActive(true);
            // For example, a spot at height 3 puts the child at height -2, with x and z matching
            // the spot.
            transform.GetChild(0).transform.position = new Vector3(ParkingSpot[0].transform.position.x, ParkingSpot[0].transform.position.y - 5, ParkingSpot[0].transform.position.z);
        }
        else if (TaskCounter.currentTask == 2 && !ParkingSpot[1].activeSelf)
        {
            ParkingSpot[1].SetActive(true);
            transform.GetChild(0).transform.position = new Vector3(ParkingSpot[1].transform.position.x, ParkingSpot[1].transform.position.y -5, ParkingSpot[1].transform.position.z);
        }
        else if (TaskCounter.currentTask == 3 && !ParkingSpot[2].activeSelf)
        {
            ParkingSpot[2].SetActive(true);
            transform.GetChild(0).transform.position = new Vector3(ParkingSpot[2].transform.position.x, ParkingSpot[2].transform.position.y - 5, ParkingSpot[2].transform.position.z);
        }
        else if (TaskCounter.currentTask == 4 && !ParkingSpot[3].activeSelf)
        {
            ParkingSpot[3].SetActive(true);
            transform.GetChild(0).transform.position = new Vector3(ParkingSpot[3].transform.position.x, ParkingSpot[3].transform.position.y - 5, ParkingSpot[3].transform.position.z);
        }
        else if (TaskCounter.currentTask == 5 && !ParkingSpot[4].activeSelf)
        {
            ParkingSpot[4].SetActive(true);
            transform.GetChild(0).transform.position = new Vector3(ParkingSpot[4].transform.position.x, ParkingSpot[4].transform.position.y - 5, ParkingSpot[4].transform.position.z);
        }
	}

}
