// Stand-in for the Unity engine's UI: only the members that the game's scripts call. Nothing is
// drawn.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = string.Empty;
	}

	public class Image : Behaviour {
		public Sprite overrideSprite;
	}

	public class Button : Behaviour {
		public bool interactable = true;
		// The button's own graphic, set by the host as the scene would.
		public Image image;
	}
}
