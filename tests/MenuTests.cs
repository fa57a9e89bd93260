/*
 * Checks the menu and level-selection screens of both menu sets against the requests EngineHost
 * records: levelAsked for scene loads, urlOpened, quitAsked, and keysHeld for simulated keys.
 * PlayerPrefs carry the unlocked-level count and the chosen level, and each Open clears them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Host;
using static UnityEngine.EngineHost;
using static UnityEngine.PlayerPrefs;
using static Xunit.Assert;

public class MenuTests {

	[Fact]
	public void Splash_loads_the_ads_then_asks_for_the_main_menu_after_three_seconds () {
		Open ("UISplashScreen");
		StringWriter log = new StringWriter ();
		// Console output is captured to see the ad-loading call made as soon as the splash is
		// added.
		Console.SetOut (log);
		Add<UISplashScreen> ();
		Contains ("loadNetworks", log.ToString ());
		// The main menu is not asked for at 2.9 s but is by 3.1 s.
		Frames (2.9f);
		Null (levelAsked);
		Frames (0.2f);
		Equal ("UIMainMenu", levelAsked);
	}

	[Fact]
	public void Main_menu_buttons_and_exit_panel () {
		Open ("UIMainMenu");
		UIMainMenu menu = Add<UIMainMenu> ();
		menu.gamePanel = Make ("gamePanel");
		menu.exitPanel = Make ("exitPanel", active: false);
		menu.OnExitClick ();
		True (menu.exitPanel.activeSelf && !menu.gamePanel.activeSelf);
		menu.OnNoClick ();
		True (!menu.exitPanel.activeSelf && menu.gamePanel.activeSelf);
		// Holding Escape for one frame opens the exit panel, just as the exit button does.
		keysHeld.Add (KeyCode.Escape);
		Frames (0.02f);
		True (menu.exitPanel.activeSelf && !menu.gamePanel.activeSelf);
		menu.OnYesClick ();
		True (quitAsked);
		menu.OnMoreGamesClick ();
		Equal ("market://search?q=pub:Example Studio", urlOpened);
		menu.OnAchievementsClick ();
		Equal ("Achievements", levelAsked);
		menu.OnRemoveAdsClick ();
		// Remove-ads asks for the main menu scene again.
		Equal ("UIMainMenu", levelAsked);
		menu.OnPlayClick ();
		Equal ("UILevelSelection", levelAsked);
	}

	[Fact]
	public void Classic_main_menu_buttons_and_exit_canvas () {
		Open ("MainMenuScene");
		MainMenuController menu = Add<MainMenuController> ();
		menu.exitCanvas = Add<Canvas> ("exitCanvas", active: false);
		menu.OnExit ();
		True (menu.exitCanvas.gameObject.activeSelf);
		menu.OnNo ();
		False (menu.exitCanvas.gameObject.activeSelf);
		keysHeld.Add (KeyCode.Escape);
		Frames (0.02f);
		True (menu.exitCanvas.gameObject.activeSelf);
		menu.OnMoreGames ();
		Equal ("market://search?q=pub:Sample Publisher", urlOpened);
		menu.OnRateUs ();
		Equal ("market://details?id=com.example.angry.bull.run.simulator3d", urlOpened);
		menu.OnYes ();
		True (quitAsked);
		menu.OnPlay ();
		Equal ("LevelSelectionScene", levelAsked);
	}

	// Six level buttons, each with a "Lock" and an inactive "Selected" child.
	static UILevelSelection LevelSelection () {
		UILevelSelection selection = Add<UILevelSelection> ();
		selection.levelsSelection = Make ("levels");
		selection.loadingScreen = Make ("loading", active: false);
		for (int i = 0; i < 6; i++) {
			GameObject button = Make ("level", selection.levelsSelection);
			Make ("Lock", button);
			Make ("Selected", button, false);
		}
		// The first frame applies the saved unlock count to the buttons.
		Frames (0.02f);
		return selection;
	}

	static bool Shown (GameObject levels, int child, string name) {
		return levels.transform.GetChild (child).FindChild (name).gameObject.activeSelf;
	}

	[Fact]
	public void Level_selection_unlocks_highlights_and_loads_the_chosen_level () {
		Open ("UILevelSelection");
		SetInt ("unlockedLevels", 3);
		UILevelSelection selection = LevelSelection ();
		GameObject levels = selection.levelsSelection;
		// With 3 levels unlocked, Lock is hidden on the second and third buttons and still shown
		// on the first and fourth.
		Equal (new [] { true, false, false, true }, new [] { Shown (levels, 0, "Lock"), Shown (levels, 1, "Lock"), Shown (levels, 2, "Lock"), Shown (levels, 3, "Lock") });
		// OnLevelClick(n) highlights button n − 1, and a later click moves the highlight off the
		// previous button.
		selection.OnLevelClick (2);
		True (Shown (levels, 1, "Selected"));
		selection.OnLevelClick (3);
		True (!Shown (levels, 1, "Selected") && Shown (levels, 2, "Selected"));
		// Next shows the loading screen and asks for the last clicked level, Level3.
		selection.OnNextClick ();
		True (selection.loadingScreen.activeSelf);
		Equal ("Level3", levelAsked);
		selection.OnBackClick ();
		Equal ("UIMainMenu", levelAsked);
		HashSet<string> urls = new HashSet<string> ();
		// Each of the five icons opens a different address.
		for (int icon = 1; icon <= 5; icon++) {
			selection.OnImageClicked (icon);
			urls.Add (urlOpened);
		}
		Equal (5, urls.Count);
	}

	[Fact]
	public void Classic_level_selection_loads_only_unlocked_levels () {
		Open ("LevelSelectionScene");
		SetInt ("unlockedLevels", 3);
		LevelSelectionController selection = Add<LevelSelectionController> ();
		selection.gameLevels = Make ("levels");
		for (int i = 0; i < 4; i++)
			Make ("lock", Make ("level", selection.gameLevels));
		Frames (0.02f);
		bool[] locks = new bool[4];
		for (int i = 0; i < 4; i++)
			locks [i] = selection.gameLevels.transform.GetChild (i).GetChild (0).gameObject.activeSelf;
		Equal (new [] { true, false, false, true }, locks);
		// Level 5 is beyond the 3 unlocked, so it is saved as levelNumber but no scene is asked
		// for; level 2 loads the gameplay scene.
		selection.OnLevelClick (5);
		Equal (5, GetInt ("levelNumber"));
		Null (levelAsked);
		selection.OnLevelClick (2);
		Equal (2, GetInt ("levelNumber"));
		Equal ("GamePlayScene1", levelAsked);
		selection.OnBackClick ();
		Equal ("MainMenuScene", levelAsked);
	}

	[Fact]
	public void First_run_unlocks_level_one_and_a_locked_level_is_highlighted_but_not_loaded () {
		Open ("LevelSelectionScene");
		// With no saved count and no level buttons, the first frame stores 1 unlocked level.
		Add<LevelSelectionController> ().gameLevels = Make ("levels");
		Frames (0.02f);
		Equal (1, GetInt ("unlockedLevels"));
		Open ("UILevelSelection");
		UILevelSelection selection = LevelSelection ();
		Equal (1, GetInt ("unlockedLevels"));
		True (Shown (selection.levelsSelection, 1, "Lock"));
		// A locked level can still be highlighted, but Next then neither shows the loading screen
		// nor asks for a scene.
		selection.OnLevelClick (2);
		True (Shown (selection.levelsSelection, 1, "Selected"));
		selection.OnNextClick ();
		False (selection.loadingScreen.activeSelf);
		Null (levelAsked);
	}
}
