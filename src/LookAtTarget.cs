using UnityEngine;

public class LookAtTarget : MonoBehaviour {

	public Transform[] Targets;
	public Transform Vehicle;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// currentTask is 1-based, so Targets needs at least currentTask entries and a task of 0
		// gives index -1.
		transform.LookAt (Targets[TaskCounter.currentTask-1]);
	}
}
