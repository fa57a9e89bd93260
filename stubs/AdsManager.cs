// Stand-in for the ad networks (Chartboost, AdMob, Heyzap), which are not rebuilt: each call logs
// what it stands for and shows nothing.
using UnityEngine;

public static class AdsManager {

	public static void loadNetworks () {
		Debug.Log ("AdsManager stand-in: loadNetworks (ad networks not loaded)");
	}

	public static void loadChartboostIntrestitial () {
		Debug.Log ("AdsManager stand-in: loadChartboostIntrestitial (no Chartboost interstitial)");
	}

	public static void showChartboostIntrestitial () {
		Debug.Log ("AdsManager stand-in: showChartboostIntrestitial (no Chartboost interstitial)");
	}

	public static void loadAdmobIntrestitial () {
		Debug.Log ("AdsManager stand-in: loadAdmobIntrestitial (no AdMob interstitial)");
	}

	public static void showAdmobIntrestitial () {
		Debug.Log ("AdsManager stand-in: showAdmobIntrestitial (no AdMob interstitial)");
	}

	public static void showHeyzapIntrestitial () {
		Debug.Log ("AdsManager stand-in: showHeyzapIntrestitial (no Heyzap interstitial)");
	}
}
