/*
 * Runs the level selection screen. Start reads the unlocked level count from PlayerPrefs, setting
 * it to 1 on first run, and hides the lock icons under levelsSelection by child index.
 * OnLevelClick highlights the chosen button and, if that level is unlocked, stores levelNumber and
 * sets isLevelClicked. OnNextClick acts only when that flag is set and loads the scene named
 * "Level" followed by the number. Level numbers start at 1, while child indices start at 0.
 */
using UnityEngine;

public class UILevelSelection : MonoBehaviour {

    public GameObject levelsSelection;
    public int totalLevels;
    public bool isLevelClicked;
    public GameObject loadingScreen;
	int unLockedLevels = 0;
	int levelNo;
	int oldLevel = -1;

	void Start()
	{
        StartCoroutine(AdNetwork_Unity.ShowUnityVideo());
		unLockedLevels  = PlayerPrefs.GetInt("unlockedLevels");
		if(unLockedLevels == 0)
		{
			PlayerPrefs.SetInt("unlockedLevels",1);
		}
		unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");
		Debug.Log("unlockedLevels : " + unLockedLevels);
		// The loop starts at child 1 because level 1 is always unlocked; with 3 unlocked levels,
		// children 1 and 2 lose their locks.
		for(int i =1;i<unLockedLevels;i++)
		{
            levelsSelection.transform.GetChild(i).FindChild("Lock").gameObject.SetActive(false);
		}
	}

	void Update()
	{

		
    }
    public void OnLevelClick(int levelNo)
    {
        levelsSelection.transform.GetChild(levelNo-1).FindChild("Selected").gameObject.SetActive(true);
        // Example: clicking level 2 and then level 4 highlights child 3, clears child 1, and sets
        // oldLevel to 4.
        if (oldLevel == -1 || oldLevel != levelNo)
        {
            if (oldLevel > -1)
                levelsSelection.transform.GetChild(oldLevel - 1).FindChild("Selected").gameObject.SetActive(false);
            oldLevel = levelNo;
        }
        // A locked level is still highlighted but does not set the flag, so Next does nothing.
        if (levelNo <= unLockedLevels)
        { 
            isLevelClicked = true;
            PlayerPrefs.SetInt("levelNumber", levelNo);
        }
    }

    public void OnNextClick()
    {
        if (isLevelClicked)
        {
            // Cleared before loading so a second press cannot start another load.
            isLevelClicked = false;
            loadingScreen.SetActive(true);
            levelNo = PlayerPrefs.GetInt("levelNumber");
            Application.LoadLevel("Level" + levelNo);
        }
    }

    public void OnBackClick()
    {
        Application.LoadLevel("UIMainMenu");
    }

    //imageClick
    public void OnImageClicked(int iconNo)
    {
        // Icon numbers outside 1 to 5 open nothing.
        if (iconNo == 1)
            Application.OpenURL("market://details?id=com.example.city.horse.carriage.transport.Driver.sim");
        else if (iconNo == 2)
            Application.OpenURL("market://details?id=com.example.city.police.horse.vs.bank.robbers");
        else if (iconNo == 3)
            Application.OpenURL("market://details?id=com.example.angry.bull.city.attack.simulator3d");
        else if (iconNo == 4)
            Application.OpenURL("market://details?id=com.example.city.helicopter.ambulance.sim3d");
        else if (iconNo == 5)
            Application.OpenURL("market://details?id=com.example.virtual.horse.racing.champion");
    }
}
