// Stand-in for the Vungle SDK: once started, an ad is ready unless a test switches hasAd off, and a
// played one raises onAdFinishedEvent on the next frame, watched to the end.
using System;
using UnityEngine;

public class AdFinishedEventArgs
{
	public bool IsCompletedView;
}

public static class Vungle
{
	public static bool hasAd = true;
	static bool started;
	public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;

	public static void init (string appId) => started = true;

	public static bool isAdvertAvailable (string placementID) => started && hasAd;

	public static void playAd (string placementID) =>
		Host.Later (() => onAdFinishedEvent?.Invoke (placementID, new AdFinishedEventArgs { IsCompletedView = true }));
}
