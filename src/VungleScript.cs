using UnityEngine;

public class VungleScript : MonoBehaviour {

	public static string vungleAppID = "vungleAppID";
	public static string vunglePlacementID = "rewardedVideo";
	/// <summary>
	/// Set by MyAdsHandler when it plays a rewarded ad, so that only its end gives a reward.
	/// </summary>
	public static bool rewardedAd;

	void Start()
	{
		Vungle.init (vungleAppID);
	}
	// Listening only while in the scene keeps one listener across scene loads.
	void OnEnable()
	{
		Vungle.onAdFinishedEvent += onAdFinished;
	}
	void OnDisable()
	{
		Vungle.onAdFinishedEvent -= onAdFinished;
	}
	/// <summary>
	/// The game goes on after any ad; the reward is given only for a rewarded ad watched to the end.
	/// </summary>
	void onAdFinished(string placementID, AdFinishedEventArgs args)
	{
		Time.timeScale = 1;
		AudioListener.volume = 1;
		AppController.adShowing = false;
		if (rewardedAd && args.IsCompletedView) {
			Data.RewardedAdWatched ();
		}
		rewardedAd = false;
	}
}
