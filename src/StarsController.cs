using UnityEngine;

/// <summary>
/// Awards 3 stars while the level clock is within threeStarsTime, 2 within twoStarsTime, else 1.
/// </summary>
public class StarsController : MonoBehaviour {
	public static int starsAwarded;
	public float threeStarsTime = 60;
	public float twoStarsTime = 120;

	// Update is called once per frame
	void Update () {
		if (TimeController.timeTaken <= threeStarsTime) {
			starsAwarded = 3;
		} else if (TimeController.timeTaken <= twoStarsTime) {
			starsAwarded = 2;
		} else {
			starsAwarded = 1;
		}
	}
}
