/*
 * Checks the gameplay overlays of both UI sets. UINController shows its score, pause, completion
 * and failure panels in response to GamePlayValues flags, and it also handles the control and
 * music buttons. GameplayUIController handles pausing and the driving buttons. Scene loads, URLs
 * and quits are read from EngineHost's records, and scores, stars and unlocks from PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;
using static UnityEngine.EngineHost;
using static UnityEngine.PlayerPrefs;
using static Xunit.Assert;

public class OverlayTests {

	/// <summary>
	/// Panels start as in play: gamePlay is shown, while the other panels and both star-off markers
	/// are hidden.
	/// </summary>
	static UINController Overlay () {
		UINController overlay = Add<UINController> ();
		overlay.scoreText = Add<Text> ();
		overlay.pausedScoreText = Add<Text> ();
		overlay.failedScoreText = Add<Text> ();
		overlay.completedScoreText = Add<Text> ();
		overlay.gamePlay = Make ("gamePlay");
		overlay.gamePaused = Make ("gamePaused", active: false);
		overlay.levelCompleted = Make ("levelCompleted", active: false);
		overlay.levelFailed = Make ("levelFailed", active: false);
		overlay.star2off = Make ("star2off", active: false);
		overlay.star3off = Make ("star3off", active: false);
		return overlay;
	}

	[Fact]
	public void Overlay_shows_the_score_pauses_resumes_and_leaves () {
		Open ("Level2");
		SetInt ("Score", 500);
		// Time starts stopped, and the overlay's first frame restarts it at 1.
		Time.timeScale = 0;
		UINController overlay = Overlay ();
		Frames (0.02f);
		Equal (1, Time.timeScale);
		Equal ("500", overlay.scoreText.text);
		// Pausing takes effect on the next frame, not during the click, which is why the paused
		// panel is still hidden right after.
		overlay.OnPauseClick ();
		False (overlay.gamePaused.activeSelf);
		Frames (0.02f);
		True (overlay.gamePaused.activeSelf && !overlay.gamePlay.activeSelf);
		Equal ("500", overlay.pausedScoreText.text);
		Equal (0, Time.timeScale);
		overlay.OnResumeClick ();
		True (!overlay.gamePaused.activeSelf && overlay.gamePlay.activeSelf);
		Equal (1, Time.timeScale);
		// Restart and respawn both reload the scene that is open.
		overlay.OnRestartClick ();
		Equal ("Level2", levelAsked);
		levelAsked = null;
		overlay.OnRespawnClick ();
		Equal ("Level2", levelAsked);
		GamePlayValues.isLevelFailed = GamePlayValues.islevelCompleted = GamePlayValues.isGamePaused = true;
		// Going to the menu clears all three state flags.
		overlay.OnMenuClick ();
		False (GamePlayValues.isLevelFailed || GamePlayValues.islevelCompleted || GamePlayValues.isGamePaused);
		Equal ("UIMainMenu", levelAsked);
	}

	// Level 2 at 90 s is the job's case (2 stars); the others are the 3 and 1 star bonuses, the
	// unlock that never lowers, and level 6 that does not advance.
	[Theory]
	[InlineData (2, 2, 90, 1400, false, true, 3, 3)]
	[InlineData (2, 2, 30, 1600, false, false, 3, 3)]
	[InlineData (2, 5, 200, 1200, true, true, 3, 5)]
	[InlineData (6, 6, 30, 1600, false, false, 6, 6)]
	public void Completion_adds_the_star_bonus_once_and_unlocks_the_next_level (int level, int unlocked, float time, int score, bool star2off, bool star3off, int nextLevel, int nowUnlocked) {
		// Each row starts from a score of 1000. 90 s gives 2 stars and 1400, 30 s gives 3 stars
		// and 1600, and 200 s gives 1 star and 1200, so the bonus is 200 per star.
		OpenLevel (level);
		SetInt ("unlockedLevels", unlocked);
		SetInt ("Score", 1000);
		Add<StarsController> ();
		TimeController.timeTaken = time;
		UINController overlay = Overlay ();
		Frames (0.02f);
		GamePlayValues.islevelCompleted = true;
		// Several frames pass with the completed flag set, yet the score rises only once.
		Frames (0.1f);
		int stars = StarsController.starsAwarded;
		Equal (score, GetInt ("Score"));
		Equal (score.ToString (), overlay.completedScoreText.text);
		True (overlay.levelCompleted.activeSelf);
		Equal (new [] { star2off, star3off }, new [] { overlay.star2off.activeSelf, overlay.star3off.activeSelf });
		// The star result is stored as 1 under a key built from the level and star count, such as
		// Level2_2Stars.
		Equal (1, GetInt ("Level" + level + "_" + stars + "Stars"));
		Equal (nextLevel, GetInt ("levelNumber"));
		// Unlocking never lowers the saved count: 2 becomes 3 and 5 stays 5, and on level 6 both
		// the next level and the count stay 6.
		Equal (nowUnlocked, GetInt ("unlockedLevels"));
		Equal (0, Time.timeScale);
		overlay.OnNextClick ();
		Equal ("Level" + nextLevel, levelAsked);
	}

	[Fact]
	public void Failed_level_shows_its_overlay_with_the_score () {
		Open ();
		SetInt ("Score", 300);
		UINController overlay = Overlay ();
		Frames (0.02f);
		GamePlayValues.isLevelFailed = true;
		Frames (0.02f);
		True (overlay.levelFailed.activeSelf);
		Equal ("300", overlay.failedScoreText.text);
		Equal (0, Time.timeScale);
	}

	[Fact]
	public void Control_choice_keeps_one_flag_and_music_button_flips_its_image () {
		Open ();
		UINController overlay = Add<UINController> ();
		// Each handler sets exactly one control flag and disables only its own button, leaving the
		// other two interactable.
		Button[] buttons = { Add<Button> ("Buttons"), Add<Button> ("Steering"), Add<Button> ("Accelerometer") };
		Action[] handlers = { overlay.OnButtonControlClick, overlay.OnSteeringControlClick, overlay.OnAccelerometerControlClick };
		for (int i = 0; i < 3; i++) {
			handlers [i] ();
			Equal (new [] { i == 0, i == 1, i == 2 }, new [] { GamePlayValues.isButtonsConrtol, GamePlayValues.isSteeringConrtol, GamePlayValues.isAccelerometerConrtol });
			Equal (new [] { i != 0, i != 1, i != 2 }, new [] { buttons [0].interactable, buttons [1].interactable, buttons [2].interactable });
		}
		Button music = Add<Button> ("On");
		music.image = Add<Image> ();
		overlay.musicImages = new [] { new Sprite (), new Sprite () };
		GamePlayValues.isMusicOn = true;
		// The music button flips the flag, showing musicImages[1] when music goes off and
		// musicImages[0] when it comes back on.
		overlay.OnMusicOnClick ();
		False (GamePlayValues.isMusicOn);
		Same (overlay.musicImages [1], music.image.overrideSprite);
		overlay.OnMusicOnClick ();
		Same (overlay.musicImages [0], music.image.overrideSprite);
	}

	[Fact]
	public void Gameplay_buttons_pause_advance_and_drive () {
		Open ("GamePlayScene1");
		GameplayUIController buttons = Add<GameplayUIController> ();
		buttons.pauseCanvas = Add<Canvas> ("pause", active: false);
		buttons.OnPause ();
		True (buttons.pauseCanvas.gameObject.activeSelf);
		Equal (0, Time.timeScale);
		buttons.OnResume ();
		False (buttons.pauseCanvas.gameObject.activeSelf);
		Equal (1, Time.timeScale);
		// Each press sets only its own movement flag, and its release clears all four.
		Action[] downs = { buttons.OnRaceClickDown, buttons.OnBreakClickDown, buttons.OnRightClickDown, buttons.OnLeftClickDown };
		Action[] ups = { buttons.OnRaceClickUp, buttons.OnBreakClickUp, buttons.OnRightClickUp, buttons.OnLeftClickUp };
		for (int i = 0; i < 4; i++) {
			downs [i] ();
			Equal (new [] { i == 0, i == 1, i == 2, i == 3 }, new [] { buttons.isMoveForward, buttons.isMoveBackward, buttons.isMoveRight, buttons.isMoveLeft });
			ups [i] ();
			False (buttons.isMoveForward || buttons.isMoveBackward || buttons.isMoveRight || buttons.isMoveLeft);
		}
		buttons.OnMoreGames ();
		Equal ("market://search?q=pub:Sample Publisher", urlOpened);
		SetInt ("levelNumber", 3);
		SetInt ("unlockedLevels", 3);
		// Next moves up one level and raises the unlock count only when it falls behind: level 3
		// with 3 unlocked gives 4 and 4, and level 2 with 5 unlocked gives 3 and 5.
		buttons.OnNext ();
		Equal (new [] { 4, 4 }, new [] { GetInt ("levelNumber"), GetInt ("unlockedLevels") });
		Equal ("GamePlayScene1", levelAsked);
		SetInt ("levelNumber", 2);
		SetInt ("unlockedLevels", 5);
		buttons.OnNext ();
		Equal (new [] { 3, 5 }, new [] { GetInt ("levelNumber"), GetInt ("unlockedLevels") });
		levelAsked = null;
		// Replay restarts time stopped by a pause before reloading the gameplay scene.
		Time.timeScale = 0;
		buttons.OnReplay ();
		Equal (1, Time.timeScale);
		Equal ("GamePlayScene1", levelAsked);
		buttons.OnHome ();
		Equal ("MainMenuScene", levelAsked);
	}
}
