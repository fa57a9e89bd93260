// Stand-in for the Unity engine: time, saved preferences, the application, the log and the keys,
// with only the members that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float timeScale { get; set; } = 1;

		// The frame's time times timeScale.
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// Saved values, kept in memory for the run; a key read as the wrong kind reads as unset.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) {
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}

		public static float GetFloat (string key) {
			object value;
			return values.TryGetValue (key, out value) && value is float ? (float)value : 0;
		}

		public static void SetFloat (string key, float value) {
			values [key] = value;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	/// <summary>
	/// Loading a level, opening a URL and quitting are recorded in EngineHost for the host.
	/// </summary>
	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (string name) {
			EngineHost.EndScene (name);
		}

		public static void LoadLevel (int index) {
			EngineHost.EndScene (EngineHost.levels [index]);
		}

		public static void OpenURL (string url) {
			EngineHost.urlOpened = url;
		}

		public static void Quit () {
			EngineHost.quitAsked = true;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public enum KeyCode {
		Escape = 27
	}

	public static class Input {
		public static bool GetKey (KeyCode key) {
			return EngineHost.keysHeld.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return EngineHost.keysHeld.Contains (key) && !EngineHost.keysHeldBefore.Contains (key);
		}
	}

	public enum SendMessageOptions {
		RequireReceiver,
		DontRequireReceiver
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}
}
