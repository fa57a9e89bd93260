using UnityEngine;

public class UIMainMenu : MonoBehaviour {
    public GameObject exitPanel;
    public GameObject gamePanel;

    void Start()
    {
        AdsManager.showHeyzapIntrestitial();
       
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AdsManager.showHeyzapIntrestitial();
            gamePanel.SetActive(false);
            exitPanel.SetActive(true);
        }
    }

    //For Play Button
    public void OnPlayClick()
    {
        Application.LoadLevel("UILevelSelection");
    }

    //For MoreGames Button
    public void OnMoreGamesClick()
    {
        Application.OpenURL("market://search?q=pub:Example Studio");
    }

    //For Remove Ads Button
    public void OnRemoveAdsClick()
    {
        Application.LoadLevel("UIMainMenu");
    }

    //For Exit Button
    public void OnExitClick()
    {
        // Same steps as the Escape key.
        AdsManager.showHeyzapIntrestitial();
        gamePanel.SetActive(false);
        exitPanel.SetActive(true);
    }

    //For Exit Panel NO Button
    public void OnNoClick()
    {
        exitPanel.SetActive(false);
        gamePanel.SetActive(true);
    }

    //For Achevements Button
	public void OnAchievementsClick()
	{
		Application.LoadLevel("Achievements");
	}

    //For Exit Panel YES Button
    public void OnYesClick()
    {
		// Quit has no effect in the editor.
		Application.Quit();
    }

}
