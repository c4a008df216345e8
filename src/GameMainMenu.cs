/*
 * Drives the main menu scene's panels. Each show method turns one panel on and mostly hides the
 * panels it replaces, while each hide method switches off a single panel. On enable it can seed or
 * wipe saved data, restores time scale and volume, returns to the home panel and shows the coin
 * count. Store and video buttons forward to the MyAdsHandler singleton. Starting play hands
 * control to the asynchronous loading screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameMainMenu : MonoBehaviour {

	public GameObject ObjevtivePanel;
	public GameObject LanguagePanel;
	public GameObject MainMenuPanle;
	public GameObject LevelSelectionPanel;
	public GameObject GunSelectionPanel;
	public GameObject IAPPanel;
	public Text CoinTxt;
    public Text WatchVideoCounterTxt;
	public GameObject SettingPanel;
	public GameObject RateUsPanel;
	public GameObject ExitPanel;

	public Transform LoadAsynScreen;

	[Header ("Use only when you need Assign Coins On Start")]
	[Space (10)]
	public bool AssignCoinsOnStart = false;
	[Header ("Use only when you need to ClearPrefs")]
	[Space (10)]
    [Tooltip("Use only when you need to ClearPrefs.if it checked always then it will clear on every time when mainmenu scene loaded")]

    public bool ClearPlayerPrefs=false;
	public int Coins = 2000; 
	/// <summary>
	/// The order is coin seeding, then prefs clearing, then reading coins for the label, so the
	/// label reflects whatever those two calls left stored.
	/// </summary>
	void OnEnable()
	{
		if (AssignCoinsOnStart) {
			GameManager.Instance.SetCoinsOnStart (Coins);
		}
		if (ClearPlayerPrefs) {
			GameManager.Instance.DeleteAllPrefs ();
		}
		// MyAdsHandler's last ad fallback sets time scale and volume to zero, so resetting both
		// here undoes that when the menu comes back.
		Time.timeScale = 1;
		AudioListener.volume = 1;
		showMainMenuPanle ();
		CoinTxt.text = GameManager.Instance.GetCoins ().ToString();
        // The label is handed to MyAdsHandler as a static reference that Watched5Video writes to.
        // The Unity truth test skips this when the field is unassigned or destroyed.
        if (WatchVideoCounterTxt)
        {
            MyAdsHandler.WatchVideoCounterTExt = WatchVideoCounterTxt;
        }
	}
	void Update()
	{

		// Escape, the Android back button, opens the rate-us panel instead of quitting directly.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
	
            showRateUsPanel ();
		}
	}
	public void showLanguagePanel()
	{
		if (!LanguagePanel.gameObject.activeInHierarchy) {
			LanguagePanel.SetActive (true);
		
		}
	}
	public void HideLanguagePanel ()
	{
		if (LanguagePanel.gameObject.activeInHierarchy) {
			LanguagePanel.SetActive (false);
		}
	}

	public void ShowObjectivePanel()
	{
		if (!ObjevtivePanel.gameObject.activeInHierarchy) {
			ObjevtivePanel.SetActive (true);
		}
		HideMainMenuPanle ();
		HideLevelSelectionPanel ();
		HideSettingPanel ();
	}

	public void HideObjectivePanel()
	{
		if (ObjevtivePanel.gameObject.activeInHierarchy) {
			ObjevtivePanel.SetActive (false);
		}
	}
	/// <summary>
	/// Acts as the reset to the home screen. Besides showing the main panel, it hides gun
	/// selection, objective, level selection, settings, store and language, but not rate-us or
	/// exit. It plays a click sound only when a SoundManager instance exists.
	/// </summary>
	public void showMainMenuPanle()
	{
		if (!MainMenuPanle.gameObject.activeInHierarchy) {
			MainMenuPanle.SetActive (true);
		}
		HideGunSelectionPanel ();
		HideObjectivePanel ();
		HideLevelSelectionPanel ();
		HideSettingPanel ();
		HideIAPPanel ();
        HideLanguagePanel ();
        if (SoundManager.instance)
        {
            SoundManager.instance.PlayButtonSound();
        }
    }
	public void HideMainMenuPanle()
	{
		if (MainMenuPanle.gameObject.activeInHierarchy) {
			MainMenuPanle.SetActive (false);
		}
	}
	public void showLevelSelectionPanel()
	{
		if (!LevelSelectionPanel.gameObject.activeInHierarchy) {
			LevelSelectionPanel.SetActive (true);
		}
		HideMainMenuPanle ();
	}
	public void HideLevelSelectionPanel()
	{
		if (LevelSelectionPanel.gameObject.activeInHierarchy) {
			LevelSelectionPanel.SetActive (false);
		}
	}
	/// <summary>
	/// The test reads LanguagePanel, so the rate-us panel opens only while the language panel is
	/// closed, and Escape does nothing while it is open.
	/// </summary>
	public void showRateUsPanel()
	{
		if (!LanguagePanel.gameObject.activeInHierarchy) {
			RateUsPanel.SetActive (true);

		}
	}
	public void HideRateUsPanel ()
	{
		if (RateUsPanel.gameObject.activeInHierarchy) {
			RateUsPanel.SetActive (false);
		}
	}

	public void showExitPanel()
	{
		if (!ExitPanel.gameObject.activeInHierarchy) {
			ExitPanel.SetActive (true);
		}
		HideRateUsPanel ();
	}

	public void HideExitPanel ()
	{
		if (ExitPanel.gameObject.activeInHierarchy) {
			ExitPanel.SetActive (false);
		}
		// Closing the exit prompt also returns to the home panel through the full reset above.
		showMainMenuPanle ();
	}

	public void showSettingPanel()
	{
		if (!SettingPanel.gameObject.activeInHierarchy) {
			SettingPanel.SetActive (true);
		}
		HideMainMenuPanle ();
	}

	public void HideSettingPanel ()
	{
		if (SettingPanel.gameObject.activeInHierarchy) {
			SettingPanel.SetActive (false);
		}
	}

	public void showIAPPanel()
	{
		if (!IAPPanel.gameObject.activeInHierarchy) {
			IAPPanel.SetActive (true);
           
        }
        // Opening the store hides both the main panel and gun selection.
        HideMainMenuPanle ();
        HideGunSelectionPanel();
    }

	public void HideIAPPanel ()
	{
		if (IAPPanel.gameObject.activeInHierarchy) {
			IAPPanel.SetActive (false);
		}
	}

	public void showGunSelectionPanel()
	{
		if (!GunSelectionPanel.gameObject.activeInHierarchy) {
			GunSelectionPanel.SetActive (true);
		}
	}

	public void HideGunSelectionPanel ()
	{
		if (GunSelectionPanel.gameObject.activeInHierarchy) {
			GunSelectionPanel.SetActive (false);
		}
	}

	public void ExitGame ()
	{
		Application.Quit ();
	}

	public void Rateus ()
	{
		// Opens the app's store listing through Android's market scheme, built from this app's
		// identifier.
		Application.OpenURL ("market://details?id=" + Application.identifier);
	}

	public void MoreApps()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	public void loadGamePlay ()
	{
		// The loading screen is activated before GamePlay is called because Unity cannot start a
		// coroutine on an inactive object.
		LoadAsynScreen.gameObject.SetActive (true);
		LoadAsynScreen.GetComponent<AsynLoadingScreen> ().GamePlay ();
	}
    #region Buttons
    /// <summary>
    /// Each button forwards to the MyAdsHandler singleton, which requests the rewarded video or the
    /// in-app purchase.
    /// </summary>
    public void WatchVideo5btn()
    {
        MyAdsHandler.Instance.WatchVideo5btn();
    }
    public void WatchVideo1btn()
    {
        MyAdsHandler.Instance.WatchVideo1btn();
    }
    public void BuyPack1()
    {
        MyAdsHandler.Instance.BuyPack1();
    }
    public void BuyPack2()
    {
        MyAdsHandler.Instance.BuyPack2();
    }
    public void RemoveAds()
    {
        MyAdsHandler.Instance.RemoveAds();
    }
    public void UnlOckAll()
    {
        MyAdsHandler.Instance.UnlOckAll();
    }
    #endregion
}
