// Plain stand-in for the game's ad manager (Chartboost and AdMob interstitials). No ad network is
// reached and no ad is shown: each call logs what it was asked.
using UnityEngine;

public static class AdsManager
{
	public static void showChartboostIntrestitial() => Debug.Log("AdsManager: show Chartboost interstitial (no ad here)");
	public static void loadChartboostIntrestitial() => Debug.Log("AdsManager: load Chartboost interstitial (no ad here)");
	public static void showAdmobIntrestitial() => Debug.Log("AdsManager: show AdMob interstitial (no ad here)");
	public static void loadAdmobIntrestitial() => Debug.Log("AdsManager: load AdMob interstitial (no ad here)");

	/// <summary>No ad is ever loaded here.</summary>
	public static bool isAdmobInterstitialLoaded()
	{
		Debug.Log("AdsManager: is an AdMob interstitial loaded? no");
		return false;
	}
}
