// Stand-in for the ad-network loader plug-in: no ads are loaded, the call writes an "ad" line.
using UnityEngine;

public static class AdNetwork {
	public static void loadAdNetwork () {
		Engine.Print("ad AdNetwork loadAdNetwork");
	}
}
