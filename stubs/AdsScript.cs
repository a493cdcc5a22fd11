// Stand-in for the game's ad manager, AdsScript: the ad networks behind it are not rebuilt. Each call
// prints which ad was asked for. The player has not paid to remove ads, so every ad is asked for.
using System;

public class AdsScript
{
	public static readonly AdsScript Instance = new AdsScript ();

	public void _ADInterstitialShow () { Ask ("interstitial"); }
	public void _ADUnityShow () { Ask ("Unity Ads"); }
	public void _ADShowAdColony () { Ask ("AdColony"); }
	public void _ADChartboostInterstialShow () { Ask ("Chartboost interstitial"); }
	public void _adRevmoveInterstialShow () { Ask ("interstitial (ads not removed)"); }

	static void Ask (string ad)
	{
		Console.WriteLine ("ad asked for: " + ad);
	}
}
