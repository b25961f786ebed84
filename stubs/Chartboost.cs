// Stand-in for the Chartboost ad SDK: no ads are shown, each call writes an "ad" line.
using UnityEngine;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation (string name) {
			this.name = name;
		}

		public override string ToString () {
			return name;
		}
	}

	public static class CBExternal {
		public static void showInterstitial (CBLocation location) {
			Engine.Print("ad Chartboost showInterstitial " + location);
		}
	}
}
