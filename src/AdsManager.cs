using admob;

/// <summary>
/// The game's ad entry point. Loading asks it for an interstitial, which shows only when AdMob has
/// one ready.
/// </summary>
public class AdsManager {
	public static readonly AdsManager Instance = new AdsManager ();

	public void ShowInterstitial () {
		Admob ad = Admob.Instance ();
		if (ad.isInterstitialReady ()) {
			ad.showInterstitial ();
		}
	}
}
