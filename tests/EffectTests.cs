/*
 * Checks the UI effect scripts frame by frame: the typed mission text and its hand-off to the
 * timer and star rating, the task arrow, the score panel, the pulsing scale, and a label that
 * rises and hides.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;
using static Xunit.Assert;

public class EffectTests {

	[Fact]
	public void Mission_statement_types_its_text_and_closing_it_starts_the_clock_for_the_stars () {
		Open ();
		MissionStatement mission = Add<MissionStatement> ();
		mission.statementPanel = Make ("panel");
		mission.textComp = Add<Text> ();
		mission.textComp.text = "Go on";
		Add<TimeController> ();
		Add<StarsController> ();
		Frames (0.02f);
		// The text is retyped from empty: one letter after the first frame, two by 0.26 s, and all
		// of it by 1.26 s.
		Equal ("G", mission.textComp.text);
		Frames (0.24f);
		Equal ("Go", mission.textComp.text);
		Frames (1);
		Equal ("Go on", mission.textComp.text);
		// The timer stays at zero until the statement is closed, and one second after closing it
		// reads 1.
		Equal (0, TimeController.timeTaken);
		mission.closeMissionStatement ();
		False (mission.statementPanel.activeSelf);
		Frames (1);
		Equal (1, TimeController.timeTaken, 3);
		// Times 0.1 s either side of 60 and 120 give 3, 2, 2 and 1 stars, which places the
		// thresholds at those two marks.
		float[] times = { 59.9f, 60.1f, 119.9f, 120.1f };
		int[] stars = { 3, 2, 2, 1 };
		for (int i = 0; i < 4; i++) {
			TimeController.timeTaken = times [i];
			Frames (0.02f);
			Equal (stars [i], StarsController.starsAwarded);
		}
	}

	[Fact]
	public void Arrow_faces_the_current_task () {
		Open ();
		LookAtTarget arrow = Add<LookAtTarget> ();
		arrow.Targets = new [] { Make ("task1", x: 5).transform, Make ("task2", z: -5).transform };
		// Task numbers start at 1, so task 2 is Targets[1].
		TaskCounter.currentTask = 2;
		Frames (0.02f);
		True (Faces (arrow.transform, arrow.Targets [1]));
	}

	[Fact]
	public void Score_panel_shows_the_score_each_time_it_is_enabled () {
		Open ();
		ScoreDisplay display = Add<ScoreDisplay> ("panel", active: false);
		display.ScoreText = Add<Text> ();
		GamePlayValues.score = 70;
		display.gameObject.SetActive (true);
		Equal ("70", display.ScoreText.text);
		display.gameObject.SetActive (false);
		GamePlayValues.score = 90;
		display.gameObject.SetActive (true);
		Equal ("90", display.ScoreText.text);
	}

	// The target that one frame's Lerp was heading for.
	static float Target (Transform transform) {
		float before = transform.localScale.x;
		Frames (0.02f);
		// Inverts one Lerp step that covers a fraction 0.98 × 0.02 of the way: a step from 0.46 to
		// 0.50116 gives 0.46 + 0.04116 / 0.0196 = 2.56.
		return before + (transform.localScale.x - before) / (0.98f * 0.02f);
	}

	[Fact]
	public void Scaling_target_flips_each_second_and_a_front_label_rises_and_hides () {
		Open ();
		Scalling pulse = Make ("pulse").AddComponent<Scalling> ();
		pulse.transform.localScale = new Vector3 (2, 2, 2);
		Frames (0.02f);
		Equal (0.46f, pulse.transform.localScale.x, 3);
		Equal (0.46f, Target (pulse.transform), 2);
		// The target flips between 0.46 and 2.56 about once a second.
		Frames (1.5f);
		Equal (2.56f, Target (pulse.transform), 2);
		Frames (1);
		Equal (0.46f, Target (pulse.transform), 2);

		FrontVision label = Add<FrontVision> ("label", active: false);
		label.Cam = Make ("camera", x: 4).transform;
		label.gameObject.SetActive (true);
		// After 0.1 s the label has risen to y = 0.005 and turned toward the camera, and by one
		// second it is deactivated.
		Frames (0.1f);
		Equal (0.005f, label.transform.position.y, 5);
		True (Faces (label.transform, label.Cam));
		Frames (0.9f);
		False (label.gameObject.activeSelf);
	}
}
