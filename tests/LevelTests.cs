/*
 * Drives two gameplay controllers on hand-built level hierarchies. One is the food drop-off level,
 * where baskets move to their targets only while the brake is held through a drop; the other is a
 * controller that activates the level chosen in its field. Triggers and collisions arrive by
 * SendMessage with tagged colliders made by Host.Trigger.
 */
using UnityEngine;
using Xunit;
using static Host;
using static UnityEngine.PlayerPrefs;
using static Xunit.Assert;

public class LevelTests {

	/// <summary>
	/// Every point sits at z = 5 with the given x, so the checks identify positions by x alone.
	/// </summary>
	static Transform[] Points (params float[] xs) {
		Transform[] points = new Transform[xs.Length];
		for (int i = 0; i < xs.Length; i++)
			points [i] = Make ("point", x: xs [i], z: 5).transform;
		return points;
	}

	[Fact]
	public void Food_drop_off_moves_each_basket_completes_the_level_and_crashes_on_a_plan () {
		OpenLevel (2);
		GameObject levels = Make ("levels");
		// Both levels start inactive; with levelNumber 2 the controller must switch on only the
		// second child.
		Make ("level1", levels, false);
		GameObject level = Make ("level2", levels, false);
		Make ("road", level);
		Objectives objectives = Add<Objectives> ("objectives", level);
		GameObject drop1 = Make ("drop", level), drop2 = Make ("drop", level);
		drop1.tag = "drop1";
		drop2.tag = "drop2";
		objectives.dropPointArray = new [] { drop1, drop2 };
		objectives.arrowDirection = new [] { Make ("arrow1", x: 10), Make ("arrow2", x: -10) };
		objectives.objectiveSeq = new [] { "Drop", "Drop", "Park" };
		LevelStatus status = Add<LevelStatus> ("player");
		status.levels = levels;
		GameplayController game = Add<GameplayController> ();
		game.levels = levels;
		game.player = status.gameObject;
		// Index level − 1 picks the start point, so level 2 places the player at x = 2.
		game.playerStartPos = Points (1, 2);
		game.foodBasket = new [] { Make ("basket"), Make ("basket"), Make ("basket") };
		game.basketInitialPositions = Points (3, 4, 5);
		game.level_2_basketTargetPositions = Points (6, 7);
		game.repositionRectangle = Points (0, 0);
		game.directionalArrow = Make ("arrow");
		game.spriteRect1 = Add<SpriteRenderer> ();
		game.spriteRect2 = Add<SpriteRenderer> ();
		game.spriteRect3 = Add<SpriteRenderer> ();
		game.camera1 = Add<Camera> ();
		game.camera2 = Add<Camera> ();
		game.completedCanvas = Add<Canvas> ("completed", active: false);
		game.crashedCanvas = Add<Canvas> ("crashed", active: false);
		Frames (0.02f);
		True (level.activeSelf && !levels.transform.GetChild (0).gameObject.activeSelf);
		Equal (2, game.player.transform.position.x);
		Equal (new float[] { 3, 4, 5 }, new [] { game.foodBasket [0].transform.position.x, game.foodBasket [1].transform.position.x, game.foodBasket [2].transform.position.x });
		True (Faces (game.directionalArrow.transform, objectives.arrowDirection [0].transform));

		game.BrakeButtonDown ();
		// drop2 before drop1 is out of order and leaves camera1 on.
		game.player.SendMessage ("OnTriggerEnter", Trigger ("drop2"));
		Frames (0.04f);
		True (game.camera1.enabled);

		// drop1 switches to camera2 and hides the first reposition rectangle. Releasing the brake
		// after 0.5 s brings camera1 back, and basket 0 stays at x = 3, so no drop is made.
		game.player.SendMessage ("OnTriggerEnter", Trigger ("drop1"));
		Frames (0.02f);
		True (game.camera2.enabled && !game.camera1.enabled);
		False (game.repositionRectangle [0].gameObject.activeSelf);
		Frames (0.5f);
		game.BrakeButtonUp ();
		Frames (1);
		True (game.camera1.enabled && !game.camera2.enabled);
		Equal (3, game.foodBasket [0].transform.position.x);

		// With the brake held through the drop, basket 0 reaches its target at x = 6 after 1.1 s
		// and all three counters read 1.
		game.BrakeButtonDown ();
		game.player.SendMessage ("OnTriggerEnter", Trigger ("drop1"));
		Frames (1.1f);
		Equal (6, game.foodBasket [0].transform.position.x);
		Equal (new [] { 1, 1, 1 }, new [] { objectives.objectiveDone, objectives.dropObjectiveDone, objectives.arrowDirectionDone });

		game.player.SendMessage ("OnTriggerEnter", Trigger ("drop2"));
		Frames (1.2f);
		Equal (7, game.foodBasket [1].transform.position.x);
		Equal (2, objectives.objectiveDone);
		// After the second drop the level completes even though objectiveSeq lists a third step;
		// the completed canvas appears and time stops.
		Frames (0.04f);
		True (game.completedCanvas.gameObject.activeSelf);
		Equal (0, Time.timeScale);

		// Only a collider tagged plan brings up the crashed canvas; one tagged tree does not.
		game.player.SendMessage ("OnCollisionEnter", new Collision { collider = Trigger ("tree") });
		Frames (0.02f);
		False (game.crashedCanvas.gameObject.activeSelf);
		game.player.SendMessage ("OnCollisionEnter", new Collision { collider = Trigger ("plan") });
		Frames (0.02f);
		True (game.crashedCanvas.gameObject.activeSelf);
	}

	[Fact]
	public void Level_set_in_the_inspector_is_shown () {
		Open ();
		GamePlayController1 game = Add<GamePlayController1> ();
		// level_no 3 activates child index 2 and leaves its neighbours off.
		game.level_no = 3;
		game.levels = Make ("levels");
		for (int i = 0; i < 4; i++)
			Make ("level", game.levels, false);
		Frames (0.02f);
		True (game.levels.transform.GetChild (2).gameObject.activeSelf);
		False (game.levels.transform.GetChild (1).gameObject.activeSelf || game.levels.transform.GetChild (3).gameObject.activeSelf);
	}
}
