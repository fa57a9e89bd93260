using System;
using UnityEngine;

/// <summary>
/// The start: plays the game's opening on the engine stand-in, doing the engine's part and no more.
/// It builds each scene the game asks for from the game's own classes, runs frames, and presses
/// buttons by calling the handler a button would call.
/// </summary>
class Program {

	static void Main () {
		Open ("UISplashScreen");
		new GameObject ("splash").AddComponent<UISplashScreen> ();
		Play ();

		Open ("UIMainMenu");
		UIMainMenu menu = new GameObject ("menu").AddComponent<UIMainMenu> ();
		menu.gamePanel = new GameObject ("gamePanel");
		menu.exitPanel = new GameObject ("exitPanel");
		menu.exitPanel.SetActive (false);
		EngineHost.Run (EngineHost.frameTime);
		menu.OnPlayClick ();
		Play ();

		Open ("UILevelSelection");
		UILevelSelection selection = new GameObject ("selection").AddComponent<UILevelSelection> ();
		selection.levelsSelection = new GameObject ("levels");
		for (int level = 1; level <= 6; level++) {
			GameObject button = Child ("level" + level, selection.levelsSelection);
			Child ("Lock", button);
			Child ("Selected", button).SetActive (false);
		}
		selection.loadingScreen = new GameObject ("loading");
		selection.loadingScreen.SetActive (false);
		EngineHost.Run (EngineHost.frameTime);
		selection.OnLevelClick (1);
		selection.OnNextClick ();
		Play ();
	}

	static void Open (string level) {
		Console.WriteLine ("Scene: " + level);
		EngineHost.OpenScene (level);
	}

	// Runs frames until the game asks for another scene.
	static void Play () {
		while (EngineHost.levelAsked == null)
			EngineHost.Run (EngineHost.frameTime);
		Console.WriteLine ("The game asks for " + EngineHost.levelAsked);
	}

	static GameObject Child (string name, GameObject parent) {
		GameObject child = new GameObject (name);
		child.transform.parent = parent.transform;
		return child;
	}
}
