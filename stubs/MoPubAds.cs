// Stand-in for the MoPub ad plug-in: no ad network; it keeps which ads are loaded and shown.
using System.Collections.Generic;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public const string _interstitialOnGpEndId = "interstitial-gameplay-end";
	public const string _interstitialOnPause = "interstitial-pause";
	public const string _interstitialOnSelectionId = "interstitial-level-selection";
	public const string _interstitialOnExit = "interstitial-exit";
	public const string _bannerAdUnitId = "banner";

	public static readonly HashSet<string> loaded = new HashSet<string>();
	public static readonly List<string> shown = new List<string>();
	public static string banner;

	public static void loadAd(string adUnitId) { loaded.Add(adUnitId); }

	// Shows only an ad that was loaded, and uses it up.
	public static void showAd(string adUnitId)
	{
		if (loaded.Remove(adUnitId))
			shown.Add(adUnitId);
	}

	public static void initBanner(string adUnitId, MoPubAdPosition position) { banner = adUnitId; }
}
