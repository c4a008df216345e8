/*
 * Exercises the main menu scene: panel switching, the back key, store links, start options, level
 * pages, the objective panel, the shop, rewarded videos and purchases. Coins start at 0 because
 * the base constructor clears PlayerPrefs, so each expected total is the sum of the rewards
 * granted in that test.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuOpensOnTheMainPanelAndSwitchesPanels ()
	{
		PlayerPrefs.SetInt ("Coins", 750);
		Load ("mainMenu");
		Assert.Equal ("750", Text ("CoinText"));
		Assert.Same (Get<Text> ("WatchVideoCounterText"), MyAdsHandler.WatchVideoCounterTExt);
		// One clip plays when the menu loads, and across all the panel clicks below only one more
		// is expected.
		Assert.Single (Get<AudioSource> ("SoundManager").played);
		Do ("click MainMenu showLevelSelectionPanel");
		Assert.True (Shown ("LevelSelectionPanel"));
		Assert.False (Shown ("MainMenuPanel"));
		Do ("click MainMenu showGunSelectionPanel", "click MainMenu showIAPPanel");
		Assert.True (Shown ("IAPPanel"));
		Assert.False (Shown ("GunSelectionPanel"));
		Do ("click MainMenu showSettingPanel", "click MainMenu showLanguagePanel", "click MainMenu ShowObjectivePanel");
		Assert.False (Shown ("SettingPanel"));
		Assert.True (Shown ("ObjectivePanel"));
		Do ("click MainMenu showMainMenuPanle");
		Assert.True (Shown ("MainMenuPanel"));
		foreach (string panel in new[] { "LevelSelectionPanel", "IAPPanel", "LanguagePanel", "ObjectivePanel" })
			Assert.False (Shown (panel));
		Assert.Equal (2, Get<AudioSource> ("SoundManager").played.Count);
	}

	[Fact]
	public void BackKeyOpensRateUsUnlessLanguageIsOpenAndExitQuits ()
	{
		Load ("mainMenu");
		// Escape does nothing while the language panel is open; once that panel is hidden, the
		// same key opens the rate-us panel.
		Do ("click MainMenu showLanguagePanel", "key Escape");
		Assert.False (Shown ("RateUsPanel"));
		Do ("click MainMenu HideLanguagePanel", "key Escape");
		Assert.True (Shown ("RateUsPanel"));
		Do ("click MainMenu showExitPanel");
		Assert.False (Shown ("RateUsPanel"));
		// Hiding the exit panel returns to the main panel even though level selection was shown in
		// between.
		Do ("click MainMenu showLevelSelectionPanel", "click MainMenu HideExitPanel");
		Assert.False (Shown ("ExitPanel"));
		Assert.True (Shown ("MainMenuPanel"));
		bool quit = false;
		Action onQuit = () => quit = true;
		Application.quitting += onQuit;
		Do ("click MainMenu ExitGame");
		// The handler is removed before asserting, so it does not outlive this test.
		Application.quitting -= onQuit;
		Assert.True (quit);
	}

	[Fact]
	public void StoreLinksOpenTheAppAndDeveloperPages ()
	{
		Load ("mainMenu");
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		// Opened links are expected in console output, so the console is sent to a buffer and put
		// back before the asserts.
		Console.SetOut (output);
		Do ("click MainMenu Rateus", "click MainMenu MoreApps");
		Console.SetOut (console);
		Assert.Contains ("OpenURL market://details?id=" + Application.identifier, output.ToString ());
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio", output.ToString ());
	}

	[Fact]
	public void StartOptionsAssignCoinsOrClearPrefsEachTimeTheMenuShows ()
	{
		Load ("mainMenu");
		GameMainMenu menu = Get<GameMainMenu> ("MainMenu");
		menu.AssignCoinsOnStart = true;
		// Toggling the menu off and on reruns its start options; with AssignCoinsOnStart, the 1500
		// left after deducting 500 goes back to 2000, and ClearPlayerPrefs later wipes the coins
		// to 0.
		Do ("click MainMenu SetActive false", "click MainMenu SetActive true");
		Assert.Equal ("2000", Text ("CoinText"));
		GameManager.Instance.DeductCoins (500);
		Do ("click MainMenu SetActive false", "click MainMenu SetActive true");
		Assert.Equal (2000, Coins);
		menu.AssignCoinsOnStart = false;
		menu.ClearPlayerPrefs = true;
		Do ("click MainMenu SetActive false", "click MainMenu SetActive true");
		Assert.Equal (0, Coins);
	}

	[Fact]
	public void LevelSelectionShowsLocksOpensOnTheLevelsPageAndLoadsALevel ()
	{
		Load ("mainMenu");
		Do ("click MainMenu showLevelSelectionPanel");
		Assert.Equal (1, GameManager.Instance.GetLevelUnlock ());
		// The first lock shown is at the index equal to the unlock count: Lock1 with one level
		// unlocked, and Lock7 with seven.
		Assert.False (Shown ("Lock0"));
		Assert.True (Shown ("Lock1"));
		Assert.False (Get<Button> ("PreviousButton").interactable);
		Do ("click MainMenu HideLevelSelectionPanel");
		PlayerPrefs.SetInt ("LevelUnlock", 7);
		GameManager.Instance.CurrentLevelNumber = 7;
		Do ("click MainMenu showLevelSelectionPanel");
		Assert.False (Shown ("Lock6"));
		Assert.True (Shown ("Lock7"));
		Assert.False (Get<Button> ("NextButton").interactable);
		// With the current level at 7, the panel opens on its second page, and PreviousLevel swaps
		// the show and hide triggers between the two pages.
		Assert.Equal ("ShowLevelPanel", Get<Animator> ("LevelPanel2").trigger);
		Do ("click LevelSelectionPanel PreviousLevel");
		Assert.Equal ("ShowLevelPanel", Get<Animator> ("LevelPanel1").trigger);
		Assert.Equal ("HideLevelPanel", Get<Animator> ("LevelPanel2").trigger);
		// LevelSelect makes its argument the current level and loads gamePlay in under 0.3
		// seconds.
		Do ("click LevelSelectionPanel LevelSelect 5", "wait 0.3");
		Assert.Equal ("gamePlay", Scene);
		Assert.Equal (5, GameManager.Instance.CurrentLevelNumber);
	}

	[Fact]
	public void SinglePageLevelSelectionShowsLocksAndLoadsALevel ()
	{
		Load ("mainMenu");
		Do ("click SingleLevelPanel SetActive true");
		Assert.False (Shown ("Lock0"));
		Assert.True (Shown ("Lock1"));
		Do ("click SingleLevelPanel LevelSelect 1", "wait 0.3");
		Assert.Equal ("gamePlay", Scene);
		Assert.Equal (1, GameManager.Instance.CurrentLevelNumber);
	}

	[Fact]
	public void ObjectivePanelTypesTheObjectiveThenPlays ()
	{
		GameManager.Instance.CurrentLevelNumber = 2;
		Load ("mainMenu");
		Do ("click MainMenu ShowObjectivePanel");
		Assert.Equal ("2", Text ("LevelNumber"));
		// The objective is typed one character at a time: L at once and Lev after 0.4 seconds,
		// with one clip per character at a pitch between 0.95 and 1.05.
		Assert.Equal ("L", Text ("ObjectiveText"));
		Do ("wait 0.4");
		Assert.Equal ("Lev", Text ("ObjectiveText"));
		AudioSource source = Get<AudioSource> ("Objective");
		Assert.Equal (3, source.played.Count);
		Assert.InRange (source.pitch, 0.95f, 1.05f);
		Do ("click Objective PlayGame");
		Assert.False (Shown ("ObjectivePanel"));
		Do ("wait 0.3");
		Assert.Equal ("gamePlay", Scene);
	}

	[Fact]
	public void ShopStepsThroughItemsAndBuysWithEnoughCoins ()
	{
		PlayerPrefs.SetInt ("Coins", 600);
		Load ("mainMenu");
		// currentChar is reset to 0, so stepping back from the first item still shows Pistol,
		// which has a select button and no price.
		Do ("click MainMenu showGunSelectionPanel", "click GunSelectionPanel ViewPreviousCharacter");
		Assert.Equal ("Pistol", Text ("ItemName"));
		Assert.True (Shown ("SelectButton"));
		Assert.False (Shown ("PricePanel"));
		Do ("click GunSelectionPanel ViewNextCharacter");
		Assert.Equal ("500", Text ("Price"));
		Assert.True (Shown ("BuyButton"));
		Assert.True (Shown ("RifleDetail"));
		// 600 coins less the 500 price leaves 100, stores Weapon1 as 1 and swaps the buy button
		// for select.
		Do ("click GunSelectionPanel BuyItem");
		Assert.Equal ("You bought Successfully", Text ("BuyInfo"));
		Assert.Equal (100, Coins);
		Assert.Equal (1, PlayerPrefs.GetInt ("Weapon1"));
		Assert.True (Shown ("SelectButton"));
		// Two more steps reach Sniper, the last item; buying it with 100 coins fails and leaves
		// the coins unchanged.
		Do ("click GunSelectionPanel ViewNextCharacter", "click GunSelectionPanel ViewNextCharacter", "click GunSelectionPanel BuyItem");
		Assert.Equal ("Sniper", Text ("ItemName"));
		Assert.False (Get<Button> ("NextItemButton").interactable);
		Assert.Equal ("You don't haev enough Coins to buy", Text ("BuyInfo"));
		Assert.Equal (100, Coins);
		Do ("wait 1");
		Assert.False (Shown ("BuyInfo"));
		Load ("mainMenu");
		Do ("click MainMenu showGunSelectionPanel");
		Assert.True (Shown ("BuyButton"));
		// After a reload the buy button still shows and Weapon2 stays unset.
		Assert.Equal (0, PlayerPrefs.GetInt ("Weapon2"));
	}

	[Fact]
	public void VideoGivesCoinsThroughEachNetworkInTurn ()
	{
		Load ("mainMenu");
		Do ("click MainMenu WatchVideo1btn");
		Assert.Equal (1000, Coins);
		// Each view grants 1000 coins; with the first network off, and then the second, the next
		// one still pays, and time scale and volume end back at 1.
		Advertisement.hasAd = false;
		Do ("click MainMenu WatchVideo1btn");
		Assert.Equal (2000, Coins);
		AppLovin.hasAd = false;
		Do ("click MainMenu WatchVideo1btn");
		Assert.Equal (3000, Coins);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
	}

	[Fact]
	public void FiveVideoCounterCountsDownThenStartsAgain ()
	{
		Load ("mainMenu");
		// The counter drops by one per view and shows 5 again after the fifth.
		foreach (string left in new[] { "4", "3", "2", "1", "5" }) {
			Do ("click MainMenu WatchVideo5btn");
			Assert.Equal (left, Text ("WatchVideoCounterText"));
		}
	}

	[Fact]
	public void VideoUnlocksTheShownItem ()
	{
		Load ("mainMenu");
		Do ("click MainMenu showGunSelectionPanel", "click GunSelectionPanel ViewNextCharacter", "click GunSelectionPanel WatchVideoUnlockItembtn");
		Assert.Equal (1, PlayerPrefs.GetInt ("Weapon1"));
		Assert.True (Shown ("SelectButton"));
		Assert.False (Shown ("BuyButton"));
		Assert.Equal (0, Coins);
	}

	[Fact]
	public void PurchasesAreGivenOnlyWhenTheStorePays ()
	{
		Load ("mainMenu");
		Do ("click MainMenu BuyPack1", "click MainMenu UnlOckAll");
		// While the store does not pay, neither coins nor the unlock count change; once it pays,
		// BuyPack1 adds 1500, BuyPack2 adds 9000, UnlOckAll sets the unlock count to 10 and
		// RemoveAds stores 1.
		Assert.Equal (0, Coins);
		Assert.Equal (0, GameManager.Instance.GetLevelUnlock ());
		UnityPurchasing.Pays = true;
		Do ("click MainMenu BuyPack1");
		Assert.Equal (1500, Coins);
		Do ("click MainMenu BuyPack2");
		Assert.Equal (10500, Coins);
		Do ("click MainMenu UnlOckAll", "click MainMenu RemoveAds");
		Assert.Equal (10, GameManager.Instance.GetLevelUnlock ());
		Assert.Equal (1, PlayerPrefs.GetInt ("RemoveAds"));
	}
}
