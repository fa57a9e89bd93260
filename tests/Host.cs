using UnityEngine;
using Xunit;

// The game's statics and PlayerPrefs carry over between tests, as between scenes.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Builds the few objects a job needs, as its scene would, after resetting what carries over.
/// </summary>
static class Host {

	public static void Open (string level = "Level") {
		EngineHost.OpenScene (level);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		GamePlayValues.isGamePaused = GamePlayValues.islevelCompleted = GamePlayValues.isLevelFailed = false;
		TaskCounter.currentTask = 1;
	}

	// A level's scene with its number saved, as the level selection leaves it.
	public static void OpenLevel (int level) {
		Open ("Level" + level);
		PlayerPrefs.SetInt ("levelNumber", level);
	}

	// Build an object inactive to set its scripts' fields before their Awake and OnEnable.
	public static GameObject Make (string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0) {
		GameObject gameObject = new GameObject (name);
		gameObject.transform.parent = parent == null ? null : parent.transform;
		gameObject.transform.position = new Vector3 (x, y, z);
		gameObject.SetActive (active);
		return gameObject;
	}

	public static T Add<T> (string name = "object", GameObject parent = null, bool active = true) where T : Component, new() {
		return Make (name, parent, active).AddComponent<T> ();
	}

	// A collider as a trigger or a collision would hand it on.
	public static Collider Trigger (string tag) {
		Collider trigger = Add<BoxCollider> (tag);
		trigger.tag = tag;
		return trigger;
	}

	public static void Frames (float seconds) {
		EngineHost.Run (seconds);
	}

	// True when the transform's forward points at the target.
	public static bool Faces (Transform from, Transform target) {
		Vector3 direction = target.position - from.position;
		Vector3 forward = Quaternion.Euler (from.eulerAngles.x, from.eulerAngles.y, from.eulerAngles.z) * Vector3.forward;
		return Vector3.Distance (forward * direction.magnitude, direction) < 0.01f;
	}
}
