// Stand-ins for the ad networks' plug-ins (AdMob for Android, AppLovin): nothing is fetched or shown;
// each call prints what would be shown. A requested interstitial is ready until it is displayed.
using System;

public enum AdMobAndroidAd { smartBanner }
public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroid
{
	static bool interstitialReady;

	public static void init(string publisherId) { Console.WriteLine("[admob] init " + publisherId); }
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement) { Console.WriteLine("[admob] banner " + type + " at " + placement); }
	public static void hideBanner(bool hide) { Console.WriteLine(hide ? "[admob] banner hidden" : "[admob] banner shown"); }
	public static bool isInterstitalReady() { return interstitialReady; }

	public static void requestInterstital(string unitId)
	{
		interstitialReady = true;
		Console.WriteLine("[admob] interstitial ready " + unitId);
	}

	public static void displayInterstital()
	{
		interstitialReady = false;
		Console.WriteLine("[admob] interstitial shown");
	}
}

public static class AppLovin
{
	public static void InitializeSdk() { Console.WriteLine("[applovin] init"); }
	public static void ShowInterstitial() { Console.WriteLine("[applovin] interstitial shown"); }
}
