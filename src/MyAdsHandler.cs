/*
 * A plain singleton, not a MonoBehaviour, that the menus and shop call for rewarded videos and
 * purchases. Each button method raises a static flag naming the reward and asks ShowRewardedAd for
 * a video. The matching static method grants that reward through GameManager, the scene's
 * gameHandler or Item_Selecter, then clears its flag. Purchase methods find a MyIAPManager in the
 * scene when needed and buy a product entry by index. State lives in static fields, and the
 * instance is created on first access.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class MyAdsHandler
{
    private static MyAdsHandler instance;
    /// <summary>
    /// Set by GameMainMenu.OnEnable. Watched5Video writes through it, so that menu must have been
    /// enabled before a five-video reward is counted.
    /// </summary>
    public static Text WatchVideoCounterTExt;
    private MyIAPManager iap;
    /// <summary>
    /// A cached scene lookup, found again whenever it is null or its object has been destroyed.
    /// </summary>
    private static gameHandler GameHandler;

    /// <summary>
    /// The number of videos per five-video cycle, counted by Watched5Video.
    /// </summary>
    private static int numberofWatchVideo = 5;

    private static int counter;
    public static bool is5Video;
    public static bool is1Video;
    public static bool iswatchVideoContinue;
    public static bool iswatchVideoDoubleCoins;
    public static bool iswatchVideoSkipLevel;
    public static bool iswatchVideoTime;
    public static bool iswatchVideoHealth;
    public static  bool isItemUnlockVideo;
    MyAdsHandler()
    {
    }
    public static MyAdsHandler Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MyAdsHandler();
            }
            return instance;
        }

    }

    public void ShowRewardedAd()
    {
        // Tries the Unity Ads rewarded placement first, then the two other providers in order. If
        // none is ready, nothing is shown and any flag the caller raised stays set until its
        // reward method runs.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions();
            // Only this path reports back here, and HandleShowResult calls Data.RewardedAdWatched
            // only when the ad finished.
            options.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideo", options);
        }
        else if (AppLovin.IsIncentInterstitialReady())
        {
            
            AppLovin.ShowRewardedInterstitial(); 
          
        }
        else if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
        {
           
            Vungle.playAd(VungleScript.vunglePlacementID);
            // The last provider pauses the game and mutes audio while its ad plays.
            // GameMainMenu.OnEnable sets both back to 1.
            VungleScript.rewardedAd = true;
            AppController.adShowing = true;
            Time.timeScale = 0;
            AudioListener.volume = 0;
        }
    }
    /// <summary>
    /// Logs the outcome. Skipped and failed ads grant nothing here.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Data.RewardedAdWatched();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    public void WatchVideo5btn()
    {
        is5Video = true;
        ShowRewardedAd();
    }
    /// <summary>
    /// Counts finished videos in PlayerPrefs and shows how many remain. With five needed, the first
    /// video stores 1 and shows 4. The fifth stores 5, shows 5 again and resets the stored count to
    /// 0 for the next cycle.
    /// </summary>
    public static void Watched5Video()
    {

        is5Video = false;
        PlayerPrefs.SetInt("WatchVideoCounter", PlayerPrefs.GetInt("WatchVideoCounter") + 1);
        counter = numberofWatchVideo - PlayerPrefs.GetInt("WatchVideoCounter");
        if (PlayerPrefs.GetInt("WatchVideoCounter") == numberofWatchVideo)
        {
            counter = numberofWatchVideo;
        }
        if (PlayerPrefs.GetInt("WatchVideoCounter") >= numberofWatchVideo)
        {
            PlayerPrefs.SetInt("WatchVideoCounter", 0);
            Debug.Log("inside WatchVideoCounter");
        }
        WatchVideoCounterTExt.text = counter.ToString();
    }

    public void WatchVideo1btn()
    {

        ShowRewardedAd();
        is1Video = true;
    }
    public static void Watched1Video()
    {
        // Passes 1000 to GameManager.SetCoins, then clears the single-video flag.
        GameManager.Instance.SetCoins(1000);
        is1Video = false;
    }

    public void WatchVideoItemUnlockbtn()
    {

        isItemUnlockVideo = true;
        ShowRewardedAd();
    }
    public static void WatchVideoItemUnlock()
    {
        // Takes the first Item_Selecter in the loaded scenes, so the shop must still be open when
        // this runs.
        Item_Selecter ItemSelecter = Object.FindObjectOfType<Item_Selecter>();
        ItemSelecter.WatchVideoUnlockItemSuccess();
        isItemUnlockVideo = false;
    }

    public void WatchVideotoContinuebtn()
    {
        ShowRewardedAd();
        iswatchVideoContinue = true;
    }
    /// <summary>
    /// The reward methods from here on share one pattern: reuse the cached gameHandler or find it
    /// in the scene, call its handler, then clear their own flag.
    /// </summary>
    public static void WatchVideotoContinue()
    {
        if (GameHandler == null)
        {
            GameHandler = Object.FindObjectOfType(typeof(gameHandler)) as gameHandler;
        }
        GameHandler.watchVideoContinue();
        iswatchVideoContinue = false;

    }
    public void WatchVideotoSkipLevelbtn()
    {
        
        ShowRewardedAd();
        iswatchVideoSkipLevel = true;
    }
    public static void WatchVideotoSkipLevel()
    {
        if (GameHandler == null)
        {
            GameHandler = Object.FindObjectOfType(typeof(gameHandler)) as gameHandler;
        }
        GameHandler.watchVideoSkipLevel();
        iswatchVideoSkipLevel = false;
    }
    public void WatchVideotoDoubleCoinsbtn()
    {
        ShowRewardedAd();
        iswatchVideoDoubleCoins = true;
    }
    public static void WatchVideotoDoubleCoins()
    {
        if (GameHandler == null)
        {
            GameHandler = Object.FindObjectOfType(typeof(gameHandler)) as gameHandler;
        }
        GameHandler.WatchVideoToDoubleCoins();
        iswatchVideoDoubleCoins = false;
    }
    public void WatchVideotoGetTimebtn()
    {
        ShowRewardedAd();
        iswatchVideoTime = true;
    }
    public static void WatchVideotoGetTime()
    {
        if (GameHandler == null)
        {
            GameHandler = Object.FindObjectOfType(typeof(gameHandler)) as gameHandler;
        }
        GameHandler.watchVideoGetTime();
        iswatchVideoTime = false;
    }
    public void WatchVideotoGetHealthbtn()
    {
        ShowRewardedAd();
        iswatchVideoHealth = true;
    }
    public static void WatchVideotoGetHealth()
    {
        if (GameHandler == null)
        {
            GameHandler = Object.FindObjectOfType(typeof(gameHandler)) as gameHandler;
        }
        GameHandler.watchVideoGetHealth();
        iswatchVideoHealth = false;
    }

    public void UnlOckAll()
    {
        // Either test finds a fresh MyIAPManager when the field is unset or its object has been
        // destroyed.
        if (iap == null || !iap)
        {
            iap = Object.FindObjectOfType<MyIAPManager>();
        }
        // Products are fixed by index: 0 for remove ads, 1 for unlock all, 2 and 3 for the packs.
        // The second argument is 0 for the first two and 1500 or 9000 for the packs.
        iap.BuyProductID(MyIAPManager.purchaseIDController[1].purchaseID, 0);
    }

    public void RemoveAds()
    {
        if (iap == null || !iap)
        {
            iap = Object.FindObjectOfType<MyIAPManager>();
        }
        iap.BuyProductID(MyIAPManager.purchaseIDController[0].purchaseID, 0);
    }

    public void BuyPack1()
    {
        if (iap == null || !iap)
        {
            iap = Object.FindObjectOfType<MyIAPManager>();
        }
        iap.BuyProductID(MyIAPManager.purchaseIDController[2].purchaseID, 1500);
    }

    public void BuyPack2()
    {
        if (iap == null || !iap)
        {
            iap = Object.FindObjectOfType<MyIAPManager>();
        }
        iap.BuyProductID(MyIAPManager.purchaseIDController[3].purchaseID, 9000);
    }
}
