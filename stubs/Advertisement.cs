// Stand-in for the engine's Unity Ads service: no ads are shown, each call writes an "ad" line.
// An ad is ready once the service is initialised.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		static bool initialized;

		public static void Initialize (string gameId, bool testMode) {
			initialized = true;
			Engine.Print("ad UnityAds Initialize");
		}

		public static bool isReady () {
			Engine.Print("ad UnityAds isReady");
			return initialized;
		}

		public static void Show () {
			Engine.Print("ad UnityAds Show");
		}
	}
}
