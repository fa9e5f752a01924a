// Plain stand-in for the ad plug-in: no ads are shown; each call says on the console what it did.
// One requested interstitial loads at once and stays ready until it is displayed.
using UnityEngine;

public static class AdMobAndroid
{
	static bool interstitialReady;

	public static void init(string publisherId)
	{
		interstitialReady = false;
		Debug.Log("Ads: started for " + publisherId);
	}

	public static void requestInterstital(string interstitialUnitId)
	{
		interstitialReady = true;
		Debug.Log("Ads: interstitial requested and loaded for " + interstitialUnitId);
	}

	public static bool isInterstitalReady()
	{
		return interstitialReady;
	}

	public static void displayInterstital()
	{
		interstitialReady = false;
		Debug.Log("Ads: interstitial displayed");
	}

	public static void hideBanner(bool shouldHide)
	{
		Debug.Log(shouldHide ? "Ads: banner hidden" : "Ads: banner shown");
	}
}
