// Stand-in for the Unity engine: the host's entry. It opens a scene for the host to build, runs
// its frames, and records what the game asked of the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class EngineHost {
		public const float frameTime = 0.02f;
		public static string levelAsked;
		public static string urlOpened;
		public static bool quitAsked;
		// Keys the player holds down, and those held in the frame before.
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode> ();
		internal static readonly HashSet<KeyCode> keysHeldBefore = new HashSet<KeyCode> ();
		// Every level opened so far, in order: a level's index is its place here.
		internal static readonly List<string> levels = new List<string> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static int frame;
		internal static double time;

		/// <summary>
		/// Opens an empty scene under that name, with no keys held; the host then builds its objects.
		/// </summary>
		public static void OpenScene (string levelName) {
			objects = new List<GameObject> ();
			keysHeld.Clear ();
			keysHeldBefore.Clear ();
			if (!levels.Contains (levelName))
				levels.Add (levelName);
			Application.loadedLevelName = levelName;
			Application.loadedLevel = levels.IndexOf (levelName);
			levelAsked = null;
			urlOpened = null;
			quitAsked = false;
		}

		// The open scene's objects get no more frames; building the next scene is the host's part.
		internal static void EndScene (string levelName) {
			levelAsked = levelName;
			objects = new List<GameObject> ();
		}

		/// <summary>
		/// Runs that many seconds of frames, at least one: FixedUpdate (not while timeScale is 0),
		/// Update, due coroutines and invokes, then LateUpdate.
		/// </summary>
		public static void Run (float seconds) {
			for (int frames = Math.Max (1, (int)Math.Round (seconds / frameTime)); frames > 0; frames--) {
				frame++;
				Time.deltaTime = frameTime * Time.timeScale;
				time += Time.deltaTime;
				if (Time.timeScale != 0)
					Send ("FixedUpdate");
				Send ("Update");
				foreach (MonoBehaviour behaviour in Behaviours ())
					if (behaviour.gameObject.scene == objects)
						behaviour.RunTimers ();
				Send ("LateUpdate");
				keysHeldBefore.Clear ();
				keysHeldBefore.UnionWith (keysHeld);
			}
		}

		static void Send (string message) {
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (behaviour.gameObject.scene == objects && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					behaviour.Tick (message);
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject gameObject in objects.ToArray ())
				foreach (Component component in gameObject.components)
					if (component is MonoBehaviour)
						behaviours.Add (component as MonoBehaviour);
			return behaviours;
		}
	}
}
