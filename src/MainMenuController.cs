/*
 * Main menu buttons: play opens level select, and exit or Escape shows a confirmation canvas whose
 * yes button quits the app. Two other buttons open store pages.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

	public Canvas exitCanvas;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held, so this only keeps the canvas shown;
		// closing it is left to OnNo.
		if (Input.GetKey (KeyCode.Escape)) {
			exitCanvas.gameObject.SetActive(true);
		}
	}

	public void OnPlay()
	{
		Application.LoadLevel ("LevelSelectionScene");
	}

	public void OnMoreGames()
	{
		Application.OpenURL("market://search?q=pub:Sample Publisher");
	}

	public void OnRateUs()
	{
		Application.OpenURL("market://details?id=com.example.angry.bull.run.simulator3d");
	}

	public void OnExit()
	{
		Debug.Log ("I am in Exit");
		exitCanvas.gameObject.SetActive (true);
	}

	public void OnSettings()
	{

	}

	public void OnYes()
	{
		Application.Quit ();
	}

	public void OnNo()
	{
		exitCanvas.gameObject.SetActive(false);
	}
}
