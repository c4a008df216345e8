// Stand-in for the AppLovin SDK: a rewarded ad is ready unless a test switches hasAd off, and a shown
// one tells the listener object on the next frame that its reward is approved.
using UnityEngine;

public static class AppLovin
{
	public static bool hasAd = true;
	static string listener;

	public static void SetUnityAdListener (string gameObjectName) => listener = gameObjectName;

	public static bool IsIncentInterstitialReady () => hasAd;

	public static void ShowRewardedInterstitial () =>
		Host.Later (() => GameObject.Find (listener)?.SendMessage ("onAppLovinEventReceived", "REWARDAPPROVEDINFO"));
}
