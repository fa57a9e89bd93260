using UnityEngine;

/// <summary>
/// The level clock: counts the time the level has taken while not frozen. It starts frozen, and
/// closing the mission statement unfreezes it.
/// </summary>
public class TimeController : MonoBehaviour {
	public static bool freeze;
	public static float timeTaken;

	// Use this for initialization
	void Start () {
		// Statics outlive a scene, so each level starts frozen at 0.
		freeze = true;
		timeTaken = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (!freeze) {
			timeTaken += Time.deltaTime;
		}
	}
}
