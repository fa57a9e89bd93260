/*
 * Handles the gameplay screen buttons. Pause and resume work by setting Time.timeScale, and next,
 * replay and home change scenes. Four public flags stay true while a direction button is held, for
 * other code to read.
 */
using UnityEngine;

public class GameplayUIController : MonoBehaviour {

	public Canvas pauseCanvas;
	public bool isMoveLeft;
	public bool isMoveRight;
	public bool isMoveForward;
	public bool isMoveBackward;

	private int levelno;
	private int unLockedLevels;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnHelp()
	{
		Debug.Log ("I need Help");
	}

	public void OnMoreGames()
	{
		Application.OpenURL("market://search?q=pub:Sample Publisher");
	}

	public void OnPause()
	{
		pauseCanvas.gameObject.SetActive (true);
		Time.timeScale = 0;
	}

	public void OnResume()
	{
		Time.timeScale = 1;
		pauseCanvas.gameObject.SetActive (false);
	}

	/// <summary>
	/// Saves levelNumber + 1 and reloads the scene. unlockedLevels is raised only when it does not
	/// already go past the current level, so replaying an old level never lowers it. For example,
	/// on level 3 with 5 unlocked it stays 5; with 3 unlocked it becomes 4.
	/// </summary>
	public void OnNext()
	{
		levelno = PlayerPrefs.GetInt ("levelNumber");
		unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		PlayerPrefs.SetInt ("levelNumber",levelno + 1);
		if (unLockedLevels <= levelno) {
			PlayerPrefs.SetInt ("unlockedLevels",levelno + 1);
		}
		Application.LoadLevel (Application.loadedLevel);
	}

	public void OnReplay()
	{
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void OnHome()
	{
		Application.LoadLevel ("MainMenuScene");
	}

	public void OnRaceClickDown()
	{
		isMoveForward = true;
	}

	public void OnRaceClickUp()
	{
		isMoveForward = false;
	}

	public void OnBreakClickDown()
	{
		isMoveBackward = true;
	}

	public void OnBreakClickUp()
	{
		isMoveBackward = false;
	}

	public void OnRightClickDown()
	{
		isMoveRight = true;
	}

	public void OnRightClickUp()
	{
		isMoveRight = false;
	}

	public void OnLeftClickDown()
	{
		isMoveLeft = true;
	}

	public void OnLeftClickUp()
	{
		isMoveLeft = false;
	}
}
