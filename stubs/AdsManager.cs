// Stand-in for the ad networks (Chartboost, AdMob, Heyzap) behind AdsManager, which cannot be
// reached here: no ad is loaded or shown, each call only logs.
using UnityEngine;

public class AdsManager
{
	public static void loadChartboostIntrestitial ()
	{
		Debug.Log ("Ads: load Chartboost interstitial");
	}

	public static void showChartboostIntrestitial ()
	{
		Debug.Log ("Ads: show Chartboost interstitial");
	}

	public static void loadAdmobIntrestitial ()
	{
		Debug.Log ("Ads: load AdMob interstitial");
	}

	public static void showAdmobIntrestitial ()
	{
		Debug.Log ("Ads: show AdMob interstitial");
	}

	public static void loadHeyzapIntrestitial ()
	{
		Debug.Log ("Ads: load Heyzap interstitial");
	}
}
