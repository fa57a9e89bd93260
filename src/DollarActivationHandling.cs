/*
 * Reveals this object's children one after another on a timer, so a row of note objects appears in
 * sequence. Each public entry point starts a coroutine by name. One coroutine shows eight children
 * 0.2 seconds apart. The other picks how many children to show from the shared static
 * TaskCounter.currentTask. Children are only ever activated here and never deactivated, so hiding
 * is left to the note objects themselves (DollarMovementHandling turns itself off). The object
 * needs at least as many children as the longest sequence, or GetChild throws part way through.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class DollarActivationHandling : MonoBehaviour {

	int amount;
	int counter;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Starts the task-dependent reveal. The count is read from TaskCounter.currentTask when the
	/// coroutine runs. Calling this again while a reveal is still running starts a second,
	/// overlapping sequence on the same children.
	/// </summary>
	public void SendTheDollars(int totalNotes)
	{
		StartCoroutine ("MoneyReleasing");
	}
	public void ReleaseTheDollars()
	{
		StartCoroutine ("DollarReleasing");
	}

	/// <summary>
	/// Activates children 0 to 7 with a 0.2 second wait before each, so the last one appears 1.6
	/// seconds after the call. WaitForSeconds uses scaled time, so the sequence stalls while
	/// Time.timeScale is 0.
	/// </summary>
	IEnumerator DollarReleasing()
	{
		yield return new WaitForSeconds(0.2f);
		transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds(0.2f);
		transform.GetChild (1).gameObject.SetActive (true);
		yield return new WaitForSeconds(0.2f);
		transform.GetChild (2).gameObject.SetActive (true);
		yield return new WaitForSeconds(0.2f);
		transform.GetChild (3).gameObject.SetActive (true);
		yield return new WaitForSeconds(0.2f);
		transform.GetChild (4).gameObject.SetActive (true);
		yield return new WaitForSeconds(0.2f);
		transform.GetChild (5).gameObject.SetActive (true);
		yield return new WaitForSeconds(0.2f);
		transform.GetChild (6).gameObject.SetActive (true);
		yield return new WaitForSeconds(0.2f);
		transform.GetChild (7).gameObject.SetActive (true);
	}

	/// <summary>
	/// Task 2 shows two children, 3 shows three, 4 shows four and 5 shows five, at 0.3 second
	/// steps. Task 6 shows eight children at 0.2 second steps. Any other value ends the coroutine
	/// at once and nothing appears. For example, with task 4 the fourth note appears 1.2 seconds
	/// after the call.
	/// </summary>
	IEnumerator MoneyReleasing()
	{
		if (TaskCounter.currentTask == 2) {
			yield return new WaitForSeconds(0.3f);
			transform.GetChild (0).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.3f);
			transform.GetChild (1).gameObject.SetActive (true);
		} else if (TaskCounter.currentTask == 3) {
			yield return new WaitForSeconds(0.3f);
			transform.GetChild (0).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.3f);
			transform.GetChild (1).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.3f);
			transform.GetChild (2).gameObject.SetActive (true);
		} else if (TaskCounter.currentTask == 4) {
			yield return new WaitForSeconds(0.3f);
			transform.GetChild (0).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.3f);
			transform.GetChild (1).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.3f);
			transform.GetChild (2).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.3f);
			transform.GetChild (3).gameObject.SetActive (true);
		} else if (TaskCounter.currentTask == 5) {
			yield return new WaitForSeconds(0.3f);
			transform.GetChild (0).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.3f);
			transform.GetChild (1).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.3f);
			transform.GetChild (2).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.3f);
			transform.GetChild (3).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.3f);
			transform.GetChild (4).gameObject.SetActive (true);
		}
		else if (TaskCounter.currentTask == 6) {
			yield return new WaitForSeconds(0.2f);
			transform.GetChild (0).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.2f);
			transform.GetChild (1).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.2f);
			transform.GetChild (2).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.2f);
			transform.GetChild (3).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.2f);
			transform.GetChild (4).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.2f);
			transform.GetChild (5).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.2f);
			transform.GetChild (6).gameObject.SetActive (true);
			yield return new WaitForSeconds(0.2f);
			transform.GetChild (7).gameObject.SetActive (true);
		}
	}
	
}
