/*
 * Runs the in-level UI: it shows the pause, completed and failed panels, awards star bonuses,
 * advances level progress and handles the menu buttons. Other code raises the static
 * GamePlayValues flags, and Update reacts to the first one set. Pause is checked before
 * completion, and completion before failure, while isMessageShown keeps a panel from being rebuilt
 * every frame. Showing a panel sets Time.timeScale to 0; the buttons that leave a panel clear the
 * flags and isMessageShown and restore the time scale. Score and level progress are read from and
 * written to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;



public class UINController : MonoBehaviour
{

    public GameObject star1off;
    public GameObject star2off;
    public GameObject star3off;

    public Sprite[] musicImages;

    public GameObject gamePaused;
    public GameObject levelCompleted;
    public GameObject levelFailed;
    public GameObject gamePlay;
	
	public Text scoreText;
    public Text pausedScoreText;
    public Text failedScoreText;
    public Text completedScoreText;

    private static int showAds = 3, showAdsSub = 2;
    int unLockedLevels, levelNo;
    bool isMessageShown;
	int currentScore;
    int scoreValue;
    int stars;

    // Use this for initialization
    void Start()
    {

        // Restores normal time in case the scene was loaded while frozen at 0.
        Time.timeScale = 1;
        unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");
        levelNo = PlayerPrefs.GetInt("levelNumber");
        GamePlayValues.score = PlayerPrefs.GetInt("Score");
        scoreValue = PlayerPrefs.GetInt("Score");
        scoreText.text = GamePlayValues.score.ToString();
        AdsManager.loadChartboostIntrestitial();
        AdsManager.showAdmobIntrestitial();
        AdsManager.loadAdmobIntrestitial();
    }
	
	
	// Update is called once per frame
	void Update () {
	
	    // Re-reads the score from PlayerPrefs, so the panel shows the persisted value, including
	    // basket awards saved during play.
	    if(GamePlayValues.isGamePaused && !isMessageShown)
        {
            isMessageShown = true;
            Time.timeScale = 0;
            GamePlayValues.score = PlayerPrefs.GetInt("Score");
            pausedScoreText.text = GamePlayValues.score.ToString();
            gamePlay.SetActive(false);
            gamePaused.SetActive(true);          
        }

        else if (GamePlayValues.islevelCompleted && !isMessageShown)
        {
            AdsManager.showChartboostIntrestitial();
            // The star bonus is 600 for 3 stars, 400 for 2 and 200 for 1, saved at once and
            // recorded under a key such as Level2_3Stars for level 2. Any other star count adds
            // nothing and activates no star-off object.
            if (StarsController.starsAwarded == 3)
            {
                scoreValue = PlayerPrefs.GetInt("Score");
                scoreValue += 600;
                PlayerPrefs.SetInt("Score", scoreValue);
                Debug.Log("3 stars");
                PlayerPrefs.SetInt("Level" + levelNo + "_3Stars", 1);
            }

            else if (StarsController.starsAwarded == 2)
            {
                star3off.SetActive(true);
                scoreValue = PlayerPrefs.GetInt("Score");
                scoreValue += 400;
                PlayerPrefs.SetInt("Score", scoreValue);
                Debug.Log("2 stars");
                PlayerPrefs.SetInt("Level" + levelNo + "_2Stars", 1);
            }

            else if (StarsController.starsAwarded == 1)
            {
                scoreValue = PlayerPrefs.GetInt("Score");
                scoreValue += 200;
                PlayerPrefs.SetInt("Score", scoreValue);

                star2off.SetActive(true);
                star3off.SetActive(true);
                Debug.Log("1 stars");
                PlayerPrefs.SetInt("Level" + levelNo + "_1Stars", 1);
            }

            isMessageShown = true;
            // Reads the score back, so the panel includes the bonus just saved.
            scoreValue = PlayerPrefs.GetInt("Score");
            completedScoreText.text = scoreValue.ToString();
            levelCompleted.SetActive(true);
            // For any level except 6, this points the saved level number at the next level and
            // raises the unlock count if needed; for example, finishing level 2 with 2 unlocked
            // stores 3 for both.
            if (levelNo != 6)
            {
                PlayerPrefs.SetInt("levelNumber", levelNo + 1);

                if ((levelNo + 1) > unLockedLevels)
                {
                    PlayerPrefs.SetInt("unlockedLevels", levelNo + 1);
                }

            }
            // Freezes gameplay until a button restores the time scale.
            Time.timeScale = 0;
            
        }

        else if(GamePlayValues.isLevelFailed && !isMessageShown)
        {
            AdsManager.showChartboostIntrestitial();
            isMessageShown = true;
            Time.timeScale = 0;
            GamePlayValues.score = PlayerPrefs.GetInt("Score");
            failedScoreText.text = GamePlayValues.score.ToString();
            levelFailed.SetActive(true);
        }
	}

	/// <summary>
	/// Clears every flag before leaving. The flags are static, so any left set could reopen a panel
	/// in the next scene that reads them.
	/// </summary>
	public void OnMenuClick()
    {
        AdsManager.showAdmobIntrestitial();
        GamePlayValues.isGamePaused = false;
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.islevelCompleted = false;
        isMessageShown = false;
        Time.timeScale = 1;
        gamePaused.SetActive(false);
        levelFailed.SetActive(false);
        levelCompleted.SetActive(false);
        Application.LoadLevel("UIMainMenu");
    }
	
	public void OnRestartClick()
    {
        GamePlayValues.isGamePaused = false;
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.islevelCompleted = false;
        isMessageShown = false;
        Time.timeScale = 1;
        gamePaused.SetActive(false);
        levelFailed.SetActive(false);
        levelCompleted.SetActive(false);
        gamePlay.SetActive(true);
        // Reloads the current scene by index, so the level state starts fresh.
        Application.LoadLevel(Application.loadedLevel);
    }
	
	/// <summary>
	/// Only closes the pause panel; the same scene continues from where it froze.
	/// </summary>
	public void OnResumeClick()
    {
        isMessageShown = false;
        Time.timeScale = 1;
        GamePlayValues.isGamePaused = false;
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.islevelCompleted = false;
        gamePaused.SetActive(false);
        gamePlay.SetActive(true);
    }

    /// <summary>
    /// The three control handlers keep exactly one control flag true and disable the button for the
    /// active mode. They find the buttons by name, so active objects named Buttons, Steering and
    /// Accelerometer must exist in the scene.
    /// </summary>
    public void OnButtonControlClick()
    {
        GamePlayValues.isButtonsConrtol = true;
        GamePlayValues.isSteeringConrtol = false;
        GamePlayValues.isAccelerometerConrtol = false;
        GameObject.Find("Buttons").GetComponent<Button>().interactable = false;
        GameObject.Find("Steering").GetComponent<Button>().interactable = true;
        GameObject.Find("Accelerometer").GetComponent<Button>().interactable = true;
    }

    public void OnSteeringControlClick()
    {
        GamePlayValues.isButtonsConrtol = false;
        GamePlayValues.isSteeringConrtol = true;
        GamePlayValues.isAccelerometerConrtol = false;
        GameObject.Find("Buttons").GetComponent<Button>().interactable = true;
        GameObject.Find("Steering").GetComponent<Button>().interactable = false;
        GameObject.Find("Accelerometer").GetComponent<Button>().interactable = true;
    }

    public void OnAccelerometerControlClick()
    {
        GamePlayValues.isButtonsConrtol = false;
        GamePlayValues.isSteeringConrtol = false;
        GamePlayValues.isAccelerometerConrtol = true;
        GameObject.Find("Buttons").GetComponent<Button>().interactable = true;
        GameObject.Find("Steering").GetComponent<Button>().interactable = true;
        GameObject.Find("Accelerometer").GetComponent<Button>().interactable = false;
    }
	
    public void OnMusicOnClick()
    {
        // musicImages needs at least two sprites: index 0 is shown while music is on and index 1
        // while it is off.
        GamePlayValues.isMusicOn = !GamePlayValues.isMusicOn;
        GameObject.Find("On").GetComponent<Button>().image.overrideSprite = GamePlayValues.isMusicOn ? musicImages[0] : musicImages[1];
    }
    public void OnMoreGamesClick()
    {
        Application.OpenURL("market://search?q=pub:Example Studio");
    }

    public void OnNextClick()
    {
        isMessageShown = false;

        GamePlayValues.isGamePaused = false;
        GamePlayValues.islevelCompleted = false;
        GamePlayValues.isLevelFailed = false;
        Time.timeScale = 1;
        gamePaused.SetActive(false);
        levelFailed.SetActive(false);
        levelCompleted.SetActive(false);
        gamePlay.SetActive(true);


        // levelNumber was already advanced when the level completed, so this loads the following
        // scene, such as Level3 after level 2. After level 6 it stays at 6 and reloads Level6.
        levelNo = PlayerPrefs.GetInt("levelNumber");
        Application.LoadLevel("Level"+levelNo);
    }

    public void OnPauseClick()
    {

        StartCoroutine(AdNetwork_Unity.ShowUnityVideo());

        // Update picks up this flag on its next frame and opens the pause panel.
        GamePlayValues.isGamePaused = true;
    }

    public void OnCameraClick()
    {

    }

    public void OnRespawnClick()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnBrakeClick()
    {

    }

   

    public void OnRaceClick()
    {

    }

    public void OnReverseClick()
    {

    }

    public void OnLeftClick()
    {

    }

    public void OnRightClick()
    {

    }

    

}
