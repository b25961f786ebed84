// Stand-in for the AdMob ad plug-in: no ads are shown, each call writes an "ad" line.
using UnityEngine;

public static class AdMob {
	public static void StartAdMob () {
		Engine.Print("ad AdMob StartAdMob");
	}

	public static void StopAdMob () {
		Engine.Print("ad AdMob StopAdMob");
	}

	public static void showInterstitial () {
		Engine.Print("ad AdMob showInterstitial");
	}
}
