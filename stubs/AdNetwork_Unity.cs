// Stand-in for Unity Ads' video, which is not rebuilt: the coroutine logs and ends at once.
using UnityEngine;
using System.Collections;

public static class AdNetwork_Unity {

	public static IEnumerator ShowUnityVideo () {
		Debug.Log ("AdNetwork_Unity stand-in: ShowUnityVideo (no video shown)");
		yield break;
	}
}
