/*
 * Counts a level's time down and applies the rewards of watched videos: full health, extra time, a
 * continue, doubled coins or a skipped level. The countdown runs only while GameManager's shared
 * isTimeStart flag is set. The Buttons region passes each press on to MyAdsHandler, and the
 * watchVideo methods change this object's fields or GameManager's state.
 */
using UnityEngine;

public class gameHandler : MonoBehaviour {

	public float LevelTime = 120;
	public float ExtraTime = 30;
	public float Health = 100;
	public float FullHealth = 100;
	public int LevelCoins;
	public Transform LoadAsynScreen;

	/// <summary>
	/// The level's time runs once the objective panel is closed, and stops at 0.
	/// </summary>
	void Update()
	{
		if (GameManager.Instance.isTimeStart) {
			LevelTime -= Time.deltaTime;
			// The time is clamped and the countdown stops. For example, 0.03 seconds left minus a
			// 0.05 frame gives -0.02, which is set to 0.
			if (LevelTime <= 0) {
				LevelTime = 0;
				GameManager.Instance.isTimeStart = false;
			}
		}
	}
	public void watchVideoGetHealth()
	{
		Health = FullHealth;
	}
	public void watchVideoGetTime()
	{
		LevelTime += ExtraTime;
	}
	public void watchVideoContinue()
	{
		watchVideoGetHealth ();
		// A continue refills health, adds ExtraTime and restarts the countdown, so a run out at 0
		// resumes with 30 seconds.
		watchVideoGetTime ();
		GameManager.Instance.isTimeStart = true;
	}
	public void WatchVideoToDoubleCoins()
	{
		// Adds LevelCoins to the balance a second time, which is 300 in the example scene.
		GameManager.Instance.SetCoins (LevelCoins);
	}
	/// <summary>
	/// Opens the next level when it is still locked, makes it current and loads it.
	/// </summary>
	public void watchVideoSkipLevel()
	{
		// The level number is raised before the check. With current level 3 and an unlock count of
		// 3, the current level becomes 4, which exceeds 3, so the count becomes 4.
		GameManager.Instance.CurrentLevelNumber++;
		if (GameManager.Instance.GetLevelUnlock () < GameManager.Instance.CurrentLevelNumber) {
			GameManager.Instance.SetLevelUnlock ();
		}
		LoadAsynScreen.gameObject.SetActive (true);
		LoadAsynScreen.GetComponent<AsynLoadingScreen> ().GamePlay ();
	}
    #region Buttons
    public void WatchVideotoContinuebtn()
    {
        MyAdsHandler.Instance.WatchVideotoContinuebtn();
    }
    public void WatchVideotoSkipLevelbtn()
    {
        MyAdsHandler.Instance.WatchVideotoSkipLevelbtn();
    }
    public void WatchVideotoDoubleCoinsbtn()
    {
        MyAdsHandler.Instance.WatchVideotoDoubleCoinsbtn();
    }
    public void WatchVideotoGetTimebtn()
    {
        MyAdsHandler.Instance.WatchVideotoGetTimebtn();
    }
    public void WatchVideotoGetHealthbtn()
    {
        MyAdsHandler.Instance.WatchVideotoGetHealthbtn();
    }
    #endregion
}
