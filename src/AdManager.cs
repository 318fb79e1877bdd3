/// <summary>
/// Requests a MoPub interstitial for one fixed ad unit and shows it only once MoPubManager reports
/// it loaded.
/// </summary>
public static class AdManager
{
	const string InterstitialAdUnit = "interstitial";

	public static void LoadMopub() { MoPub.RequestInterstitialAd(InterstitialAdUnit); }

	public static void ShowMopub()
	{
		if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADED)
			MoPub.ShowInterstitialAd(InterstitialAdUnit);
	}
}
