/*
 * Drives one delivery level. Start reads the level number from PlayerPrefs, activates that level
 * under levels and places the player and baskets. A drop begins in Update once LevelStatus has
 * flagged contact with the current drop point, the brake is held and the current objective is
 * "Drop". Update then switches to camera2 and raises the static dropPointCounter. FixedUpdate
 * schedules changeBasketPosition, and once that reports delivery it advances the level's
 * Objectives indices. State is shared through statics on LevelStatus and Objectives and through
 * the level's Objectives component.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayController : MonoBehaviour {
	/*============== Canvas ==============*/
	public Canvas completedCanvas;
	public Canvas failedCanvas;
	public Canvas crashedCanvas;
	/*============== Directional Arrow ==============*/
	public GameObject directionalArrow;
	/*============== Repositioning Rectangle ==============*/
	public Transform[] repositionRectangle;
	/*=============== Score and Level Update =================*/
	public Text ScoreText; 
	private int score;
	private int levelno;
	private LevelStatus levelStatusObject;
	private int unLockedLevels;
	/*============== Sprite Renderer ================*/
	public SpriteRenderer spriteRect1;
	public SpriteRenderer spriteRect2;
	public SpriteRenderer spriteRect3;
	/*============== Food Dropped Items ==================*/
	private bool food_dropped;
	static bool isSpriteScalling = false;
	/*============== Player initial Rotation==================*/
	public Transform[] playerStartPos;
	public GameObject player;
	/*================== Get Current Level Object ==================*/
	public GameObject levels;
	private Objectives myObjectives;
	/*==================Camera Variable Declaration================*/
	public Camera camera1;
	public Camera camera2;
	/*============== Food Basket Items ==================*/
	public GameObject[] foodBasket;
	/// <summary>
	/// Parallel to foodBasket; Start moves baskets 0 to 2 back to these positions on every load.
	/// </summary>
	public Transform[] basketInitialPositions;
	/// <summary>
	/// Drop targets for the level in the name: element 0 is used for the first drop and element 1
	/// for the second.
	/// </summary>
	public Transform[] level_1_basketTargetPositions;
	public Transform[] level_2_basketTargetPositions;
	public Transform[] level_3_basketTargetPositions;
	public Transform[] level_4_basketTargetPositions;
	public Transform[] level_5_basketTargetPositions;
	public Transform[] level_6_basketTargetPositions;
	public Transform[] level_7_basketTargetPositions;
	public Transform[] level_8_basketTargetPositions;
	public Transform[] level_9_basketTargetPositions;
	public Transform[] level_10_basketTargetPositions;
	/*===================== Boolean Variables Declaration =====================*/
	bool positionChanged;
	bool isBrakeDown;
	bool isFoodDelivered;
	/// <summary>
	/// True from the frame a drop starts until it completes or is aborted; FixedUpdate only runs
	/// the delivery steps while it is set.
	/// </summary>
	bool food_dropped_point;
	// Use this for initialization
	void Start () {
		spriteRect1.enabled = false;
		spriteRect2.enabled = false;
		spriteRect3.enabled = false;

		camera1.enabled = true;
		camera2.enabled = false;
		/*==================Get Current Level==============*/
		levelno = PlayerPrefs.GetInt ("levelNumber");
		// Level n is child n - 1 of levels, and its Objectives component sits on that child's
		// second child. levelNumber must be at least 1 for GetChild to find the level.
		levels.transform.GetChild (levelno - 1).gameObject.SetActive (true);
		myObjectives = levels.transform.GetChild (levelno - 1).GetChild (1).gameObject.GetComponent<Objectives> ();
		/*============== Get Unlocked Levels ================*/
		unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");

		Time.timeScale = 1;

		if (!LevelStatus.isFrontColliderTriggered && !LevelStatus.isRearColliderTriggered) {
			Time.timeScale = 1;
		}

		// Resets the drop state held in statics, since statics keep their values when the scene is
		// reloaded by replay or next.
		if (PlayerPrefs.GetInt ("levelNumber") == levelno) {
			LevelStatus.isCollideWithDropPoint = false;
			food_dropped = false;

			Objectives.dropPointCounter = 0;
			// Level n uses playerStartPos[n - 1]; level numbers outside 1 to 10 leave the player
			// where the scene placed it.
			if (levelno == 1) {
				player.transform.position = playerStartPos [0].transform.position;
			} else if (levelno == 2) {
				player.transform.position = playerStartPos [1].transform.position;
			} else if (levelno == 3) {
				player.transform.position = playerStartPos [2].transform.position;
			} else if (levelno == 4) {
				player.transform.position = playerStartPos [3].transform.position;
			} else if (levelno == 5) {
				player.transform.position = playerStartPos [4].transform.position;
			} else if (levelno == 6) {
				player.transform.position = playerStartPos [5].transform.position;
			} else if (levelno == 7) {
				player.transform.position = playerStartPos [6].transform.position;
			} else if (levelno == 8) {
				player.transform.position = playerStartPos [7].transform.position;
			} else if (levelno == 9) {
				player.transform.position = playerStartPos [8].transform.position;
			} else if (levelno == 10) {
				player.transform.position = playerStartPos [9].transform.position;
			}
		}
		foodBasket [0].transform.position = basketInitialPositions [0].transform.position;
		foodBasket [1].transform.position = basketInitialPositions [1].transform.position;
		foodBasket [2].transform.position = basketInitialPositions [2].transform.position;
	}

	void FixedUpdate()
	{
		// Runs only while camera2 is on, which means Update has started a drop, and while the
		// current objective is still "Drop".
		if(PlayerPrefs.GetInt ("levelNumber") == levelno && camera2.enabled == true && myObjectives.objectiveSeq[myObjectives.objectiveDone].Equals("Drop"))
		{
			// dropPointCounter selects the basket and marker: 1 for the first drop, 2 for the
			// second. Invoke is queued again on every physics step while waiting, and all queued
			// calls are cancelled once delivery is seen.
			if (Objectives.dropPointCounter == 1 && food_dropped_point == true) {
				LevelStatus.isCollideWithDropPoint = false;
				spriteRect1.enabled = true;
				Invoke ("changeBasketPosition", 1f);
				// On delivery, the drop and arrow indices are advanced without passing their last
				// element, and one objective is counted done. Clearing food_dropped_point stops
				// further steps for this drop.
				if(isFoodDelivered == true)
				{
					CancelInvoke("changeBasketPosition");
					if (myObjectives.dropObjectiveDone < myObjectives.dropPointArray.Length -1 ) {
						myObjectives.dropObjectiveDone += 1;
					}
					if (myObjectives.arrowDirectionDone < myObjectives.arrowDirection.Length -1 ) {
						myObjectives.arrowDirectionDone += 1;
					}

					myObjectives.objectiveDone++;
					spriteRect1.enabled = false;
					food_dropped_point = false;
				}
				// Cleared on every step so that a delivery flag is acted on only once.
				isFoodDelivered = false;

			} else if (Objectives.dropPointCounter == 2 && food_dropped_point == true) {
				spriteRect2.enabled = true;
				Invoke ("changeBasketPosition", 1f);
				if(isFoodDelivered == true)
				{
					CancelInvoke("changeBasketPosition");
					if (myObjectives.dropObjectiveDone < myObjectives.dropPointArray.Length -1 ) {
						myObjectives.dropObjectiveDone += 1;
					}
					if (myObjectives.arrowDirectionDone < myObjectives.arrowDirection.Length -1 ) {
						myObjectives.arrowDirectionDone += 1;
					}

					myObjectives.objectiveDone++;
					spriteRect2.enabled = false;
					food_dropped_point = false;
				}
				isFoodDelivered = false;
			}
			
		}

	}
	
	// Update is called once per frame
	void Update () {
		// Aims the arrow at the current arrow target; FixedUpdate keeps arrowDirectionDone inside
		// the array.
		directionalArrow.transform.LookAt (myObjectives.arrowDirection [myObjectives.arrowDirectionDone].transform);
		// Completion freezes play with timeScale 0; Start sets timeScale back to 1 when the scene
		// next loads.
		if (myObjectives.isAllObjectivesDone) {
			completedCanvas.gameObject.SetActive (true);
			Time.timeScale = 0;
			Debug.Log ("All Object has been done");
		}

		// Contact is cleared here so that one contact starts only one drop, and this drop point's
		// marker is hidden. For example, on the first drop with dropObjectiveDone 0, the counter
		// goes from 0 to 1 and repositionRectangle[0] is hidden.
		if (PlayerPrefs.GetInt ("levelNumber") == levelno && LevelStatus.isCollideWithDropPoint == true && isBrakeDown == true && myObjectives.objectiveSeq [myObjectives.objectiveDone].Equals ("Drop")) {
			camera1.enabled = false;
			camera2.enabled = true;
			Objectives.dropPointCounter++;
			repositionRectangle[myObjectives.dropObjectiveDone].gameObject.SetActive(false);
			LevelStatus.isCollideWithDropPoint = false;
			food_dropped_point = true ;

		}else if(PlayerPrefs.GetInt ("levelNumber") == levelno && LevelStatus.isCollideWithDropPoint == false && isBrakeDown == false && myObjectives.objectiveSeq [myObjectives.objectiveDone].Equals ("Drop"))
		{
			// The brake must stay held through the drop-off: releasing it returns to camera1 and
			// clears food_dropped_point, which ends the FixedUpdate sequence. A drop-off cut short
			// is undone, so the next one counts as the same drop.
			if (food_dropped_point == true) {
				CancelInvoke ("changeBasketPosition");
				Objectives.dropPointCounter--;
			}
			camera1.enabled = true;
			camera2.enabled = false;
			LevelStatus.isCollideWithDropPoint = false;
			food_dropped_point = false;

		}
		Debug.Log ("objective droppoint value in update  " + Objectives.dropPointCounter);
		if (LevelStatus.isLevelCompleted == true) {
			Debug.Log ("Level is Completed");
			Time.timeScale = 0;
		}
		// The crash flag is cleared as it is handled, so the canvas is opened once while play is
		// frozen behind it.
		if (LevelStatus.isLevelCrashed == true) {
			crashedCanvas.gameObject.SetActive(true);
			LevelStatus.isLevelCrashed = false;
			Time.timeScale = 0;
		}
	}

	/// <summary>
	/// Forwards the brake to the player through SendMessage; DontRequireReceiver means no error is
	/// raised if nothing on the player handles it.
	/// </summary>
	public void BrakeButtonDown()
	{
		player.gameObject.transform.SendMessage ("HandBrakeTrue",SendMessageOptions.DontRequireReceiver);
		isBrakeDown = true;
	}

	public void BrakeButtonUp()
	{
		player.gameObject.transform.SendMessage ("HandBrakeFalse",SendMessageOptions.DontRequireReceiver);
		isBrakeDown = false;
	}

	/// <summary>
	/// Called by name through Invoke from FixedUpdate, so it must keep this name. It moves basket 0
	/// on the first drop, or basket 1 on the second, to this level's target and flags delivery. Any
	/// other counter value does nothing.
	/// </summary>
	public void changeBasketPosition()
	{
		// Each level drops its baskets at its own targets.
		Transform[][] basketTargetPositions = { level_1_basketTargetPositions, level_2_basketTargetPositions, level_3_basketTargetPositions, level_4_basketTargetPositions, level_5_basketTargetPositions,
			level_6_basketTargetPositions, level_7_basketTargetPositions, level_8_basketTargetPositions, level_9_basketTargetPositions, level_10_basketTargetPositions };
		if (Objectives.dropPointCounter == 1) {
			foodBasket [0].transform.position = basketTargetPositions [levelno - 1] [0].transform.position;
			isFoodDelivered = true;
			spriteRect1.enabled = false;
		} else if (Objectives.dropPointCounter == 2) {
			foodBasket [1].transform.position = basketTargetPositions [levelno - 1] [1].transform.position;
			isFoodDelivered = true;
			spriteRect2.enabled = false;
		} 
	}
}
