// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): an ad is ready unless a test switches
// hasAd off, and a shown ad reports on the next frame that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool hasAd = true;

		public static bool IsReady (string placementId) => hasAd;

		public static void Show (string placementId, ShowOptions options) =>
			Host.Later (() => options.resultCallback?.Invoke (ShowResult.Finished));
	}
}
