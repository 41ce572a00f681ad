// Stand-in for the AdMob and Chartboost Android plug-ins: each call prints what the ad service was asked to do.
using System;

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroid {
	public static void init (string id) { Console.WriteLine("AdMob: init " + id); }
	public static void createBanner (AdMobAndroidAd type, AdMobAdPlacement placement) { Console.WriteLine("AdMob: create " + type + " banner at " + placement); }
	public static void refreshAd () { Console.WriteLine("AdMob: refresh banner"); }
	public static void destroyBanner () { Console.WriteLine("AdMob: destroy banner"); }
}

public static class ChartboostAndroid {
	/// <summary>
	/// Ignores appSignature and testMode, which the real plug-in passes to Chartboost when it
	/// starts.
	/// </summary>
	public static void init (string appId, string appSignature, bool testMode) { Console.WriteLine("Chartboost: init " + appId); }
	public static void cacheInterstitial (string location) { Console.WriteLine("Chartboost: cache interstitial " + location); }
	public static void showInterstitial (string location) { Console.WriteLine("Chartboost: show interstitial " + location); }
}
