/*
 * Exercises the driving scripts by building bare scenes through Host and stepping frames: the ice
 * course that counts collected points across up to three rectangles, the wheel skid marks, the
 * follow camera and the distance counter. Triggers are delivered with SendMessage rather than by
 * physics. Each check then reads the static game state, PlayerPrefs or the component fields left
 * after those frames.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;
using static UnityEngine.PlayerPrefs;
using static Xunit.Assert;

public class DrivingTests {

	// The ice course: the vehicle's area controller, the arrow and the follow camera.
	static SkidAreacontroller Course (int level, out LookAtScript arrow, out SmoothFollowCSharp camera) {
		OpenLevel (level);
		// The vehicle is added active, so its fields are set after Awake but before the first
		// frame; the rectangles start inactive, and the first frame must switch on rectangle1 for
		// the level-4 test's opening check to pass.
		SkidAreacontroller course = Add<SkidAreacontroller> ("vehicle");
		course.iceEmitter = Make ("ice");
		course.iceEmitter.AddComponent<ParticleSystem> ();
		course.rectangle1 = Make ("rectangle", active: false, x: -10);
		course.rectangle2 = Make ("rectangle2", active: false, z: 10);
		course.rectangle3 = Make ("rectangle3", active: false, x: 10);
		arrow = Add<LookAtScript> ("arrow");
		arrow.rectangle1 = course.rectangle1.transform;
		arrow.rectangle2 = course.rectangle2.transform;
		arrow.rectangle3 = course.rectangle3.transform;
		camera = Add<SmoothFollowCSharp> ("camera");
		camera.target = course.transform;
		camera.target2 = Make ("target2").transform;
		camera.target3 = Make ("target3").transform;
		Frames (0.02f);
		return course;
	}

	static void Collect (SkidAreacontroller course, int points) {
		for (int i = 0; i < points; i++) {
			// Each point is a fresh object named InsidePoint, and the controller must deactivate
			// it on entry, as the check right after asserts.
			Collider point = Add<BoxCollider> ("InsidePoint");
			course.gameObject.SendMessage ("OnTriggerEnter", point);
			False (point.gameObject.activeSelf);
		}
		// One more frame lets the controller act on the new count, such as switching rectangles or
		// completing the level.
		Frames (0.02f);
	}

	[Fact]
	public void Skid_course_goes_through_three_rectangles_on_level_4 () {
		// Level 4 runs three rounds of 13 points. Each round raises Level4Skidding by one and
		// moves the arrow and the camera target to the next rectangle, and only the third round
		// completes the level.
		SkidAreacontroller course = Course (4, out LookAtScript arrow, out SmoothFollowCSharp camera);
		True (course.rectangle1.activeSelf && Faces (arrow.transform, arrow.rectangle1));
		// Entering rectangle1 turns on the static skid flag and the ice emission, and leaving
		// turns both off again.
		Collider area = course.rectangle1.AddComponent<BoxCollider> ();
		course.gameObject.SendMessage ("OnTriggerEnter", area);
		True (SkidAreacontroller.skidarea && course.iceEmitter.particleSystem.enableEmission);
		course.gameObject.SendMessage ("OnTriggerExit", area);
		False (SkidAreacontroller.skidarea || course.iceEmitter.particleSystem.enableEmission);
		Collect (course, 13);
		Equal (13, SkidAreacontroller.insidePoints);
		True (!course.rectangle1.activeSelf && course.rectangle2.activeSelf);
		Equal (1, GetInt ("Level4Skidding"));
		True (Faces (arrow.transform, arrow.rectangle2));
		Same (camera.target2, camera.target);
		Collect (course, 13);
		True (!course.rectangle2.activeSelf && course.rectangle3.activeSelf);
		Equal (2, GetInt ("Level4Skidding"));
		True (Faces (arrow.transform, arrow.rectangle3));
		Same (camera.target3, camera.target);
		False (GamePlayValues.islevelCompleted);
		Collect (course, 13);
		False (course.rectangle3.activeSelf);
		Equal (3, GetInt ("Level4Skidding"));
		True (GamePlayValues.islevelCompleted);
	}

	[Fact]
	public void Skid_course_ends_at_13_points_on_level_1 () {
		// On level 1 a single round of 13 points completes the level; rectangle1 ends inactive and
		// rectangle2 is never switched on.
		SkidAreacontroller course = Course (1, out _, out _);
		Collect (course, 13);
		True (GamePlayValues.islevelCompleted);
		Equal (1, GetInt ("Level1Skidding"));
		False (course.rectangle1.activeSelf || course.rectangle2.activeSelf);
	}

	[Fact]
	public void Wheel_leaves_chained_skid_marks_only_in_a_skid_area () {
		Open ();
		Skidmarks skidmarks = Add<Skidmarks> ();
		Make ("skidPoint", x: 1);
		GameObject vehicle = Make ("vehicle");
		// The vehicle moves at 10 along x and the wheel reports a sideways slip of -0.6 on an
		// upward ground normal. The wheel object starts inactive so WheelSkidmarks is added before
		// it is enabled.
		vehicle.AddComponent<Rigidbody> ().velocity = new Vector3 (10, 0, 0);
		WheelCollider wheel = Make ("wheel", vehicle, false).AddComponent<WheelCollider> ();
		wheel.groundHit = new WheelHit { sidewaysSlip = -0.6f, normal = new Vector3 (0, 1, 0) };
		wheel.gameObject.AddComponent<WheelSkidmarks> ();
		wheel.gameObject.SetActive (true);
		// The skid area is on for 0.04 s, off for 0.02 s, then on again, and this yields exactly
		// three marks.
		SkidAreacontroller.skidarea = true;
		Frames (0.04f);
		SkidAreacontroller.skidarea = false;
		Frames (0.02f);
		SkidAreacontroller.skidarea = true;
		Frames (0.02f);
		Skidmarks.Mark[] marks = skidmarks.marks;
		Equal (1.4f, marks [0].position.x, 4);
		Equal (0.3f, marks [0].intensity, 4);
		// lastIndex links a mark to the one before it: the second mark chains to the first (0),
		// while the first and third start new chains (-1) because the skid area was off before
		// each. The fourth slot's zero intensity shows no more marks were laid.
		Equal (new [] { -1, 0, -1 }, new [] { marks [0].lastIndex, marks [1].lastIndex, marks [2].lastIndex });
		Equal (0, marks [3].intensity);

		// With no Skidmarks component in the fresh scene, the wheel script writes an error line to
		// the console, captured here through Console.SetOut.
		Open ();
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		Add<WheelCollider> ("wheel").gameObject.AddComponent<WheelSkidmarks> ();
		Frames (0.02f);
		Contains ("No skidmarks object found", log.ToString ());
	}

	[Fact]
	public void Follow_camera_settles_behind_and_above_its_target () {
		Open ();
		SmoothFollowCSharp camera = Add<SmoothFollowCSharp> ("camera");
		camera.target = Make ("car", x: 3).transform;
		// With the car at x = 3, six seconds let the camera settle 5 above and 10 behind it at (3,
		// 5, -10), facing the car.
		Frames (6);
		True (Vector3.Distance (new Vector3 (3, 5, -10), camera.transform.position) < 0.01f);
		True (Faces (camera.transform, camera.target));
		// Each call to campositionfunction steps to the next view, read as height, distance and
		// value; the fourth view returns to height 5 and distance 10.
		float[][] views = { new float[] { 7, 0, 0 }, new float[] { 5, 2, 90 }, new float[] { 5, 2, -90 }, new float[] { 5, 10, 0 } };
		foreach (float[] view in views) {
			camera.campositionfunction ();
			Equal (view, new [] { camera.height, camera.distance, camera.value });
		}
		// Holding the position button for 0.1 s and releasing it leaves value at 5, and adding
		// CameraRotationScript then sets it to 10.
		camera.CameraPositionClicked ();
		Frames (0.1f);
		camera.CameraPositionReleased ();
		Frames (0.1f);
		Equal (5, camera.value);
		camera.gameObject.AddComponent<CameraRotationScript> ();
		Frames (0.1f);
		Equal (10, camera.value);
	}

	[Fact]
	public void Distance_is_shown_in_km_and_counted_above_speed_2 () {
		Open ();
		// 12345 stored units divide by 1000 to 12.345, which is shown to two decimals as "12.35
		// km".
		SetFloat ("DistanceTravelled", 12345);
		DistanceCounter counter = Add<DistanceCounter> ("vehicle");
		counter.distanceText = Add<Text> ();
		Rigidbody body = counter.gameObject.AddComponent<Rigidbody> ();
		Frames (0.02f);
		Equal ("12.35 km", counter.distanceText.text);
		body.velocity = new Vector3 (1, 0, 0);
		// At speed 1 the 50-unit jump adds nothing; once the velocity is 10, the next frame raises
		// the total by exactly 50, to 12395.
		counter.transform.position = new Vector3 (50, 0, 0);
		Frames (0.02f);
		Equal (12345, GetFloat ("DistanceTravelled"));
		body.velocity = new Vector3 (10, 0, 0);
		Frames (0.02f);
		Equal (12395, GetFloat ("DistanceTravelled"));
	}
}
