// Stand-in for the StartApp ad plug-in's caller script: no ads are shown, each call writes an
// "ad" line.
using UnityEngine;

public class StartAppShowScript : MonoBehaviour {
	public void ShowSplash () {
		Engine.Print("ad StartApp ShowSplash");
	}

	public void ShowStartAppInterstitial () {
		Engine.Print("ad StartApp ShowStartAppInterstitial");
	}
}
