/*
 * Holds one level's objective progress, which GameplayController and LevelStatus read and advance.
 */
using UnityEngine;

public class Objectives : MonoBehaviour {
	public GameObject[] dropPointArray;
	public GameObject[] arrowDirection;
	public int totalObjectives;
	public int objectiveDone;
	public int dropObjectiveDone;
	public int arrowDirectionDone;
	public bool isAllObjectivesDone;

	public string[] objectiveSeq;

	public static int dropPointCounter = 0;
	// Use this for initialization
	void Start () {
		// Drop points are added to the configured count, so a level with totalObjectives 1 and two
		// drop points needs 3 objectives done.
		totalObjectives = totalObjectives + dropPointArray.Length;
	}
	
	// Update is called once per frame
	void Update () {
		// The check is for equality, and isAllObjectivesDone is never cleared here once it has
		// been set.
		if (totalObjectives == objectiveDone) {
			isAllObjectivesDone = true;
		}
	}
}
