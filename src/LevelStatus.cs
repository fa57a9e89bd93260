/*
 * Turns this object's physics contacts into static flags that GameplayController polls each frame.
 * Entering the trigger of the current drop point sets isCollideWithDropPoint. Colliding with
 * anything tagged "plan" or "busStop" sets isLevelCrashed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelStatus : MonoBehaviour {
	private int score;
	public Text countText;
	public static bool isLevelCompleted = false;
	private int level_no;
	private Objectives myObjectives;
	public GameObject levels;
	public static bool isLevelCrashed;
	public static bool isFrontColliderTriggered;
	public static bool isRearColliderTriggered;
	public static bool isCollideWithDropPoint;
	public GameplayController gamePlayCont;
	// Use this for initialization
	void Start () {
		level_no = PlayerPrefs.GetInt ("levelNumber");

		myObjectives = levels.transform.GetChild (level_no - 1).GetChild (1).gameObject.GetComponent<Objectives> ();
	}

	void OnTriggerEnter(Collider other )
	{
		// Matches by tag, so any collider sharing the current drop point's tag counts, and only
		// while the current objective is "Drop".
		if (PlayerPrefs.GetInt ("levelNumber") == level_no && other.collider.tag ==  myObjectives.dropPointArray[myObjectives.dropObjectiveDone].tag && myObjectives.objectiveSeq [myObjectives.objectiveDone].Equals ("Drop")) {
			isCollideWithDropPoint = true;
		}
	}

	void OnCollisionEnter (Collision collision)
	{
		if (collision.collider.tag == "plan" || collision.collider.tag == "busStop") {
			isLevelCrashed = true;
		}
	}
}
