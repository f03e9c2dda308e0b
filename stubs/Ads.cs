// Stand-ins for the ad plug-ins (Unity Ads, Heyzap, AdMob, StartApp), services that are not rebuilt
// here: no ad is ever available or ready, the back key is never taken by an ad, and each call prints
// one line saying what was asked.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static void Initialize (string gameId) { Console.WriteLine ("Unity Ads: initialize " + gameId); }
		public static void Show () { Console.WriteLine ("Unity Ads: show (no ad)"); }
	}
}

namespace Heyzap {
	public static class HeyzapAds {
		public static void start (string publisherId, int options) { Console.WriteLine ("Heyzap: start " + publisherId); }
	}

	public class HZAd<T> {
		public static void fetch () { Console.WriteLine ("Heyzap: fetch " + typeof (T).Name); }
		public static bool isAvailable () {
			Console.WriteLine ("Heyzap: " + typeof (T).Name + " available? no");
			return false;
		}
		public static void show () { Console.WriteLine ("Heyzap: show " + typeof (T).Name + " (no ad)"); }
	}

	public class HZVideoAd : HZAd<HZVideoAd> { }
	public class HZInterstitialAd : HZAd<HZInterstitialAd> { }
}

namespace admob {
	public class Admob {
		static readonly Admob instance = new Admob ();
		public static Admob Instance () { return instance; }
		public bool isInterstitialReady () {
			Console.WriteLine ("AdMob: interstitial ready? no");
			return false;
		}
		public void showInterstitial () { Console.WriteLine ("AdMob: show interstitial (no ad)"); }
	}
}

namespace StartApp {
	public static class StartAppWrapper {
		public static void loadAd () { Console.WriteLine ("StartApp: load ad"); }
		public static bool onBackPressed (string gameObjectName) {
			Console.WriteLine ("StartApp: back pressed on " + gameObjectName + ", no ad took it");
			return false;
		}
	}
}
