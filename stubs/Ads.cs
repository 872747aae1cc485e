// Stand-ins for the ad SDKs (AdMob plug-in, Unity Ads, Heyzap, StartApp): they contact nothing. An
// interstitial is ready after its load, fetch or initialize call and until it is shown; showing one
// prints a line naming the network. Banners are kept by name from their show... call to their remove... call.
using System;
using System.Collections.Generic;

namespace admob {
	public class AdSize {
		public static AdSize Banner = new AdSize (320, 50);

		public AdSize (int width, int height) {
		}
	}

	public static class AdPosition {
		public const int BOTTOM_LEFT = 0, BOTTOM_CENTER = 1, MIDDLE_LEFT = 2, MIDDLE_RIGHT = 3;
	}

	public class Admob {
		static Admob instance = new Admob ();
		public List<string> banners = new List<string> ();
		bool ready;

		public static Admob Instance () {
			return instance;
		}

		public void initAdmob (string bannerId, string interstitialId) {
		}

		public void loadInterstitial () {
			ready = true;
		}

		public bool isInterstitialReady () {
			return ready;
		}

		public void showInterstitial () {
			if (ready)
				Console.WriteLine ("ad: AdMob interstitial");
			ready = false;
		}

		public void showNativeBannerRelative (AdSize size, int position, int marginY, string unitId, string name) {
			if (!banners.Contains (name))
				banners.Add (name);
		}

		public void showBannerRelative (AdSize size, int position, int marginY, string name) {
			showNativeBannerRelative (size, position, marginY, null, name);
		}

		public void removeNativeBanner (string name) {
			banners.Remove (name);
		}

		public void removeBanner (string name) {
			banners.Remove (name);
		}
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool ready;

		public static void Initialize (string gameId) {
			ready = true;
		}

		public static bool IsReady () {
			return ready;
		}

		public static void Show () {
			if (ready)
				Console.WriteLine ("ad: Unity Ads interstitial");
			ready = false;
		}
	}
}

namespace Heyzap {
	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;

		public static void start (string publisherId, int options) {
		}
	}

	public static class HZInterstitialAd {
		static bool available;

		public static void fetch () {
			available = true;
		}

		public static bool isAvailable () {
			return available;
		}

		public static void show () {
			if (available)
				Console.WriteLine ("ad: Heyzap interstitial");
			available = false;
		}
	}
}

namespace StartApp {
	public static class StartAppWrapper {
		static bool loaded;

		public static void init () {
		}

		public static void loadAd () {
			loaded = true;
		}

		public static void showAd () {
			if (loaded)
				Console.WriteLine ("ad: StartApp interstitial");
			loaded = false;
		}
	}
}
