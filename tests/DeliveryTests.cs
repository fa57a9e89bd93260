using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;
using static UnityEngine.PlayerPrefs;
using static Xunit.Assert;

public class DeliveryTests {

	/// <summary>
	/// Sends OnTriggerEnter for the FC and then the BC collider, standing for a vehicle that has
	/// driven fully into the spot.
	/// </summary>
	static void Park (GameObject spot) {
		spot.SendMessage ("OnTriggerEnter", Trigger ("FC"));
		spot.SendMessage ("OnTriggerEnter", Trigger ("BC"));
	}

	static Parking Spot (string name, GameObject vehicle) {
		// The spot starts inactive with its bar at zero width, so a test can see it switched on
		// and watch the bar's x scale fill.
		Parking spot = Add<Parking> (name, active: false);
		spot.bar = Make ("bar").AddComponent<RectTransform> ();
		spot.bar.localScale = new Vector3 (0, 1, 1);
		spot.vehicle = vehicle;
		spot.Reciever2 = Make ("Reciever2", active: false);
		return spot;
	}

	[Fact]
	public void Patients_are_picked_up_at_each_parking_spot_in_turn () {
		OpenLevel (3);
		GameObject vehicle = Make ("vehicle");
		vehicle.AddComponent<Rigidbody> ();
		Make ("Reciever1");
		Parking first = Spot ("Parking1", vehicle), second = Spot ("Parking2", vehicle);
		ParkingHandling handling = Add<ParkingHandling> ();
		handling.ParkingSpot = new [] { first.gameObject, second.gameObject };
		Make ("marker", handling.gameObject);
		// A stale task, as an earlier level could leave it. The asserts below expect the first
		// spot to open and the count to read 2 after one parking, not 5.
		TaskCounter.currentTask = 4;
		Frames (0.02f);
		True (first.gameObject.activeSelf && !second.gameObject.activeSelf);
		Equal (-5, handling.transform.GetChild (0).position.y);
		Park (first.gameObject);
		// After 0.5 s parked, the bar is past half and the vehicle is still free. By 1.1 s it is
		// kinematic, so a parking completes somewhere between the two.
		Frames (0.5f);
		True (first.bar.localScale.x > 0.5f && !vehicle.rigidbody.isKinematic);
		Frames (0.6f);
		True (vehicle.rigidbody.isKinematic);
		// GameObject.Find only returns active objects, so this also checks that Reciever1 was
		// hidden.
		False (first.gameObject.activeSelf || GameObject.Find ("Reciever1"));
		Equal (2, TaskCounter.currentTask);
		Frames (0.02f);
		True (second.gameObject.activeSelf);
		Park (second.gameObject);
		Frames (1.1f);
		True (second.Reciever2.activeSelf);
		Equal (2, GetInt ("Level3PatientsTreated"));
		True (GamePlayValues.islevelCompleted);
	}

	[Fact]
	public void Leaving_a_spot_cancels_and_level_six_keeps_its_own_saved_count () {
		OpenLevel (6);
		SetInt ("Level6PatientsTreated", 5);
		// Task 2's spot on level 6, with a saved count of 5 that is expected to survive the level.
		TaskCounter.currentTask = 2;
		Parking spot = Spot ("Parking2", Make ("vehicle"));
		spot.vehicle.AddComponent<Rigidbody> ();
		spot.gameObject.SetActive (true);
		Park (spot.gameObject);
		Frames (0.5f);
		Collider front = Trigger ("FC");
		// Only FC leaves, so BC stays inside. That alone resets the bar to 0 and, as the next
		// asserts show, keeps the vehicle from being locked.
		spot.gameObject.SendMessage ("OnTriggerExit", front);
		Equal (0, spot.bar.localScale.x);
		Frames (1);
		False (spot.vehicle.rigidbody.isKinematic || GamePlayValues.islevelCompleted);
		// FC coming back is enough to complete the spot, since BC never left.
		spot.gameObject.SendMessage ("OnTriggerEnter", front);
		Frames (1.1f);
		True (GamePlayValues.islevelCompleted);
		Equal (5, GetInt ("Level6PatientsTreated"));
		Equal (0, GetInt ("Level3PatientsTreated"));
	}

	// A basket as its scene holds it: a child with a renderer and a collider, its target image, the
	// thought above the receiver and the notes it sends.
	static BasketReached Basket (string name, GameObject vehicle, SmoothFollowCSharp camera) {
		BasketReached basket = Add<BasketReached> (name);
		basket.gameObject.AddComponent<Rigidbody> ();
		GameObject child = Make ("mesh", basket.gameObject);
		child.AddComponent<Renderer> ();
		child.AddComponent<BoxCollider> ();
		basket.TargetImage = Make ("target", active: false).transform;
		basket.SpriteScript = Add<SpriteRotationHandling> ("thought");
		basket.SpriteScript.camera = camera.transform;
		basket.SpriteScript.emoticon = Make ("emoticon", active: false);
		basket.Script = Notes ();
		basket.vehicle = vehicle;
		basket.camera = camera;
		return basket;
	}

	static ParkingFood FoodSpot (bool basketOnBoard) {
		OpenLevel (2);
		ParkingFood spot = Add<ParkingFood> ("spot1");
		spot.bar = Make ("bar").AddComponent<RectTransform> ();
		spot.vehicle = Make ("vehicle");
		spot.vehicle.AddComponent<Rigidbody> ();
		spot.camera = Add<SmoothFollowCSharp> ("camera");
		spot.FallenText = Add<Text> ();
		spot.Reciever1 = Make ("receiver", z: 3);
		spot.Basket1 = Basket ("basket1", spot.vehicle, spot.camera).gameObject;
		spot.Basket1.SetActive (basketOnBoard);
		// Both tasks share the one basket and receiver, so whichever one the spot reads is the one
		// built here.
		spot.Basket2 = spot.Basket1;
		spot.Reciever2 = spot.Reciever1;
		ParkingHandling handling = Add<ParkingHandling> ();
		// spot2 starts hidden, and the first food test expects GameObject.Find to see it once
		// spot1 is done.
		handling.ParkingSpot = new [] { spot.gameObject, Make ("spot2", active: false), Make ("spot3") };
		Make ("marker", handling.gameObject);
		Frames (0.02f);
		return spot;
	}

	[Fact]
	public void Parking_with_the_basket_on_board_hands_it_over () {
		ParkingFood spot = FoodSpot (true);
		Park (spot.gameObject);
		Frames (1.1f);
		BasketReached basket = spot.Basket1.GetComponent<BasketReached> ();
		True (TaskCounter.GotBasket && basket.isReached && basket.rigidbody.isKinematic);
		Equal (0.7f, basket.transform.position.y, 3);
		True (basket.TargetImage.gameObject.activeSelf);
		NotEqual (1, basket.TargetImage.localScale.x);
		Equal (2, TaskCounter.currentTask);
		Equal (1, GetInt ("Level2Food"));
		False (spot.gameObject.activeSelf);
		True (GameObject.Find ("spot2"));
		// The same spot again: FC leaves, both enter, and 2.1 s later the second task is expected
		// to finish the level.
		spot.gameObject.SetActive (true);
		spot.gameObject.SendMessage ("OnTriggerExit", Trigger ("FC"));
		Park (spot.gameObject);
		Frames (2.1f);
		True (GamePlayValues.islevelCompleted);
	}

	[Fact]
	public void Parking_with_the_basket_lost_says_the_food_dropped_and_a_saved_2_stays () {
		ParkingFood spot = FoodSpot (false);
		SetInt ("Level2Food", 2);
		Park (spot.gameObject);
		Frames (1.1f);
		Equal (2, GetInt ("Level2Food"));
		False (TaskCounter.GotBasket);
		True (spot.Basket1.GetComponent<BasketReached> ().SpriteScript.ScaleDownThoughts);
		Equal ("Oops!", spot.FallenText.text);
		Frames (1);
		Equal (" Food Dropped ", spot.FallenText.text);
	}

	[Fact]
	public void Tapping_a_reached_basket_scores_sends_the_notes_and_flies_it_to_the_receiver () {
		Open ();
		SetInt ("Score", 100);
		GameObject vehicle = Make ("vehicle");
		vehicle.AddComponent<Rigidbody> ().isKinematic = true;
		BasketReached basket = Basket ("basket1", vehicle, Add<SmoothFollowCSharp> ("camera"));
		Transform receiver = Make ("receiver", z: 3).transform;
		// Before Reached, StartMove is expected to leave the score at 100.
		basket.StartMove ();
		Equal (100, GetInt ("Score"));
		basket.Reached (receiver);
		TaskCounter.currentTask = 3;
		// After Reached, basket1 adds 20, so 100 + 20 = 120. The target image is hidden and the
		// vehicle is no longer kinematic.
		basket.StartMove ();
		Equal (120, GetInt ("Score"));
		False (basket.TargetImage.gameObject.activeSelf || vehicle.rigidbody.isKinematic);
		Frames (1);
		True (basket.SpriteScript.emoticon.activeSelf);
		True (basket.Script.transform.GetChild (2).gameObject.activeSelf);
		// Within a second the basket reaches the receiver's z of 3 with its mesh hidden. After a
		// second more, it is gone and the level is complete.
		Equal (3, basket.transform.position.z, 3);
		False (basket.transform.GetChild (0).renderer.enabled);
		Frames (1.1f);
		False (basket.gameObject.activeSelf);
		True (GamePlayValues.islevelCompleted);
	}

	/// <summary>
	/// Points go by the basket's name: basket2 gives 30, basket5 gives 80, and bread gives none.
	/// </summary>
	[Theory]
	[InlineData ("basket2", 30)]
	[InlineData ("basket5", 80)]
	[InlineData ("bread", 0)]
	public void Each_basket_has_its_own_value (string name, int points) {
		Open ();
		BasketReached basket = Basket (name, Make ("vehicle"), Add<SmoothFollowCSharp> ("camera"));
		basket.vehicle.AddComponent<Rigidbody> ();
		basket.Reached (basket.transform);
		basket.StartMove ();
		Equal (points, GetInt ("Score"));
	}

	// Eight notes, hidden, each easing toward the wallet.
	static DollarActivationHandling Notes () {
		DollarActivationHandling notes = Add<DollarActivationHandling> ("notes");
		Transform wallet = Make ("wallet", x: 10, y: 10).transform;
		for (int i = 0; i < 8; i++) {
			DollarMovementHandling note = Make ("note", notes.gameObject, false).AddComponent<DollarMovementHandling> ();
			note.target = wallet;
		}
		return notes;
	}

	static int Shown (DollarActivationHandling notes) {
		int shown = 0;
		for (int i = 0; i < 8; i++)
			if (notes.transform.GetChild (i).gameObject.activeSelf)
				shown++;
		return shown;
	}

	[Fact]
	public void Reward_notes_are_shown_in_steps_by_task_and_go_back () {
		Open ();
		DollarActivationHandling notes = Notes ();
		// Released all at once, one note shows by 0.2 s and all eight by 1.6 s.
		notes.ReleaseTheDollars ();
		Frames (0.2f);
		Equal (1, Shown (notes));
		Frames (1.4f);
		Equal (8, Shown (notes));
		// The number of notes sent depends on the task, one every 0.3 s, or 0.2 s for task 6. Each
		// round checks just before and just after the last note is due. Task 5 gives 5 × 0.3 = 1.5
		// s, so 4 notes show at 1.46 s and 5 at 1.52 s; task 1 shows none.
		int[] tasks = { 1, 2, 5, 6 }, counts = { 0, 2, 5, 8 };
		float[] steps = { 0.3f, 0.3f, 0.3f, 0.2f };
		for (int i = 0; i < 4; i++) {
			notes = Notes ();
			TaskCounter.currentTask = tasks [i];
			notes.SendTheDollars (0);
			Frames (steps [i] * counts [i] - 0.04f);
			Equal (System.Math.Max (counts [i] - 1, 0), Shown (notes));
			Frames (0.06f);
			Equal (counts [i], Shown (notes));
		}
		// The last round's first note moves from the origin toward the wallet at (10, 10), so x
		// and y stay equal. 1.2 s later it is hidden and back at x 0.
		Transform first = notes.transform.GetChild (0);
		InRange (first.position.x, 0.1f, 9.9f);
		Equal (first.position.x, first.position.y, 3);
		Frames (1.2f);
		False (first.gameObject.activeSelf);
		Equal (0, first.position.x);
	}

	[Fact]
	public void Shrunk_thought_shows_a_smile_or_a_weep_that_grows () {
		Open ();
		SpriteRotationHandling thought = Add<SpriteRotationHandling> ("thought");
		thought.camera = Make ("camera", z: -5).transform;
		thought.emoticon = Make ("emoticon", active: false);
		thought.emoticon.AddComponent<SpriteRenderer> ();
		SpriteRotationInEmoticons face = thought.emoticon.AddComponent<SpriteRotationInEmoticons> ();
		face.Smile = new Sprite ();
		face.Weep = new Sprite ();
		face.cam = thought.camera;
		face.transform.localScale = new Vector3 (0, 0, 1);
		TaskCounter.GotBasket = true;
		thought.ScaleDownThoughts = true;
		// The face is still hidden at 0.16 s and shown by 0.26 s, and it reaches half size 0.2 s
		// later. GotBasket being true picks Smile.
		Frames (0.16f);
		False (thought.emoticon.activeSelf);
		Frames (0.1f);
		True (thought.emoticon.activeSelf);
		Same (face.Smile, face.GetComponent<SpriteRenderer> ().sprite);
		Frames (0.2f);
		Equal (0.5f, face.transform.localScale.x, 3);
		TaskCounter.GotBasket = false;
		// Hiding and showing the face with GotBasket false switches it to Weep with no frame
		// between, so the sprite is chosen when the emoticon is enabled.
		thought.emoticon.SetActive (false);
		thought.emoticon.SetActive (true);
		Same (face.Weep, face.GetComponent<SpriteRenderer> ().sprite);
	}

	[Fact]
	public void Product_touching_what_it_must_not_fails_the_level () {
		Open ();
		DroppingFailure product = Add<DroppingFailure> ("product");
		product.fallenText = Make ("fallen", active: false);
		// The first pass checks the text is hidden before any collision, the second that a Road
		// collision alone did not show it. After NotToBeCollided it is shown.
		foreach (string tag in new [] { "Road", "NotToBeCollided" }) {
			False (product.fallenText.activeSelf);
			product.gameObject.SendMessage ("OnCollisionEnter", new Collision { collider = Trigger (tag) });
		}
		True (product.fallenText.activeSelf);
		Frames (1.1f);
		False (product.fallenText.activeSelf || product.gameObject.activeSelf);
		True (GamePlayValues.isLevelFailed);
	}
}
