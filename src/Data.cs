/// <summary>
/// Gives the reward of the video button that was pressed; one reward for one ad.
/// </summary>
public class Data
{
	public static void RewardedAdWatched()
	{
		if (MyAdsHandler.is5Video) {
			MyAdsHandler.Watched5Video ();
		} else if (MyAdsHandler.is1Video) {
			MyAdsHandler.Watched1Video ();
		} else if (MyAdsHandler.isItemUnlockVideo) {
			MyAdsHandler.WatchVideoItemUnlock ();
		} else if (MyAdsHandler.iswatchVideoContinue) {
			MyAdsHandler.WatchVideotoContinue ();
		} else if (MyAdsHandler.iswatchVideoSkipLevel) {
			MyAdsHandler.WatchVideotoSkipLevel ();
		} else if (MyAdsHandler.iswatchVideoDoubleCoins) {
			MyAdsHandler.WatchVideotoDoubleCoins ();
		} else if (MyAdsHandler.iswatchVideoTime) {
			MyAdsHandler.WatchVideotoGetTime ();
		} else if (MyAdsHandler.iswatchVideoHealth) {
			MyAdsHandler.WatchVideotoGetHealth ();
		}
	}
}
