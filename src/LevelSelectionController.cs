/*
 * Sets up the level select screen from the saved unlockedLevels count and starts gameplay for the
 * chosen level.
 */
using UnityEngine;

public class LevelSelectionController : MonoBehaviour {

	public GameObject gameLevels;
	public int totalGameLevels;
	private int unLockedLevels;
	// Use this for initialization
	void Start () {

		unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		Debug.Log (unLockedLevels);
		// A missing key reads as 0, so the first run unlocks level 1.
		if (unLockedLevels == 0) {
			PlayerPrefs.SetInt ("unlockedLevels",1);
			unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		}
			// Child i is level i + 1, so with 3 unlocked this hides the first child of children 1
			// and 2.
			for (int i=1; i<unLockedLevels; i++ ) {
				gameLevels.transform.GetChild (i).GetChild (0).gameObject.SetActive (false);
			}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnLevelClick(int levelNo)
	{
		// levelNumber is saved even for a locked level, but the scene loads only when levelNo is
		// within the unlocked count.
		PlayerPrefs.SetInt ("levelNumber",levelNo);
		if (levelNo <= unLockedLevels) {
			Application.LoadLevel ("GamePlayScene1");
		}
	}

	public void OnBackClick()
	{
		Application.LoadLevel ("MainMenuScene");
	}
}
