using UnityEngine;

public class AppController : MonoBehaviour {

	public static bool adShowing;

	void Start()
	{
		AppLovin.SetUnityAdListener (gameObject.name);
	}
	/// <summary>
	/// AppLovin's events arrive here by name; an approved reward gives the video's reward.
	/// </summary>
	public void onAppLovinEventReceived(string ev)
	{
		if (ev.Contains ("REWARDAPPROVEDINFO")) {
			Data.RewardedAdWatched ();
		}
	}
}
