// Unity's part: the build's scenes, each built with its objects and inspector values when it loads.
// Sounds are blank clips; there is no art.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code when it loads: GameObjects named as the scripts and the
/// example's commands expect, with their components and inspector values wired by hand.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Must run before the first LoadScene. The list sets the build indexes splash 0, mainMenu 1
	/// and gamePlay 2, and a name missing from it is refused with an error, so no scene loads.
	/// </summary>
	public static void Setup ()
	{
		Host.scenes.AddRange (new[] { "splash", "mainMenu", "gamePlay" });
		// The handler runs while Host.loading is set, so Refresh holds back Awake and OnEnable
		// until the whole scene is built and every reference below is set.
		SceneManager.sceneLoaded += (scene, mode) => {
			// Any scene name other than splash and mainMenu builds the gamePlay objects.
			if (scene.name == "splash")
				Splash ();
			else if (scene.name == "mainMenu")
				MainMenu ();
			else
				GamePlay ();
		};
	}

	/// <summary>
	/// A null parent makes a root object. An object made with active false, and each child under
	/// it, stays out of GameObject.Find and the frame loop until it is set active.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject (name);
		g.transform.parent = parent?.transform;
		g.SetActive (active);
		return g;
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new() =>
		Obj (name, parent, active).AddComponent<T> ();

	static Text Txt (string name, GameObject parent, string text = "")
	{
		Text t = Add<Text> (name, parent);
		t.text = text;
		return t;
	}

	/// <summary>
	/// Eleven lines for the indexes 0 to 10. Index 3 gives "Level 3: reach the finish line before
	/// the time runs out".
	/// </summary>
	static string[] Objectives () =>
		Enumerable.Range (0, 11).Select (i => "Level " + i + ": reach the finish line before the time runs out").ToArray ();

	static void Splash ()
	{
		// The splash scene holds just this object, given 3 for maxtime, with its text and bar as
		// children.
		LoadingScreen s = Add<LoadingScreen> ("LoadingScreen");
		s.maxtime = 3;
		s.LoadingText = Txt ("LoadingText", s.gameObject);
		s.SliderImg = Add<Image> ("LoadingBar", s.gameObject);
	}

	static AsynLoadingScreen LoadingScreen ()
	{
		// Made inactive so that it stays hidden until a script turns it on, as
		// gameHandler.watchVideoSkipLevel does. The two scene names must match names added in
		// Setup.
		AsynLoadingScreen s = Add<AsynLoadingScreen> ("LoadingScreen", null, false);
		s.LoadingImage = Add<Image> ("LoadingBar", s.gameObject);
		s.LoadingPercentageText = Txt ("LoadingPercent", s.gameObject);
		s.LoadingSceneMainMenu = "mainMenu";
		s.GamePlaySceneName = "gamePlay";
		return s;
	}

	static void Ads ()
	{
		// The object's name matters: AppController.Start passes it to AppLovin as the listener,
		// which is later looked up by that name.
		Add<VungleScript> ("VungleScript");
		Add<AppController> ("AppController");
	}

	/// <summary>
	/// Ten active children, named Lock0 to Lock9.
	/// </summary>
	static GameObject[] Locks (GameObject parent) =>
		Enumerable.Range (0, 10).Select (i => Obj ("Lock" + i, parent)).ToArray ();

	static void MainMenu ()
	{
		SoundManager sound = Add<SoundManager> ("SoundManager");
		// PlayButtonSound plays ButtonSound through ButtonSource, so both are set here; the clip
		// is blank.
		sound.ButtonSource = sound.gameObject.AddComponent<AudioSource> ();
		sound.ButtonSound = new AudioClip ();
		Add<MyIAPManager> ("IAPManager");
		Ads ();
		// One loading screen serves the menu, both level pages and the objective writer.
		AsynLoadingScreen loading = LoadingScreen ();

		GameMainMenu m = Add<GameMainMenu> ("MainMenu");
		m.LoadAsynScreen = loading.transform;
		m.MainMenuPanle = Obj ("MainMenuPanel", m.gameObject);
		m.CoinTxt = Txt ("CoinText", m.MainMenuPanle);
		m.WatchVideoCounterTxt = Txt ("WatchVideoCounterText", m.MainMenuPanle, "5");
		// Every panel except MainMenuPanel starts hidden. The example's click command still
		// reaches them, because Named falls back to inactive objects.
		m.LanguagePanel = Obj ("LanguagePanel", m.gameObject, false);
		m.SettingPanel = Obj ("SettingPanel", m.gameObject, false);
		m.IAPPanel = Obj ("IAPPanel", m.gameObject, false);
		m.RateUsPanel = Obj ("RateUsPanel", m.gameObject, false);
		m.ExitPanel = Obj ("ExitPanel", m.gameObject, false);

		levelSelection levels = Add<levelSelection> ("LevelSelectionPanel", m.gameObject, false);
		m.LevelSelectionPanel = levels.gameObject;
		levels.LevelPanel1 = Add<Animator> ("LevelPanel1", levels.gameObject).transform;
		levels.LevelPanel2 = Add<Animator> ("LevelPanel2", levels.gameObject).transform;
		levels.PreviousButton = Add<Button> ("PreviousButton", levels.gameObject);
		levels.NextButton = Add<Button> ("NextButton", levels.gameObject);
		levels.LockImages = Locks (levels.gameObject);
		levels.LoadAsynScreen = loading.transform;

		levelSelectionSInglePage single = Add<levelSelectionSInglePage> ("SingleLevelPanel", m.gameObject, false);
		single.LockImages = Locks (single.gameObject);
		single.LoadAsynScreen = loading.transform;

		Item_Selecter shop = Add<Item_Selecter> ("GunSelectionPanel", m.gameObject, false);
		m.GunSelectionPanel = shop.gameObject;
		// Each of the three items gets a hidden object named after it and a hidden detail panel.
		// For example, ("Rifle", 500) gives the objects Rifle and RifleDetail and a price of 500.
		shop.Items = new[] { ("Pistol", 0), ("Rifle", 500), ("Sniper", 2500) }.Select (w => new Buyable_Items {
			Item = Obj (w.Item1, shop.gameObject, false),
			Item_Name = w.Item1,
			ItemDetailPanel = Obj (w.Item1 + "Detail", shop.gameObject, false),
			Price = w.Item2
		}).ToArray ();
		shop.ItemName_Text = Txt ("ItemName", shop.gameObject);
		shop.IteBuyInfo_Text = Txt ("BuyInfo", shop.gameObject);
		shop.IteBuyInfo_Text.gameObject.SetActive (false);
		shop.CurrentCoins_Text = Txt ("ShopCoins", shop.gameObject);
		shop.ItemPrice_Text = Txt ("Price", Obj ("PricePanel", shop.gameObject));
		shop.BuyButton = Add<Button> ("BuyButton", shop.gameObject).gameObject;
		shop.SelectButton = Add<Button> ("SelectButton", shop.gameObject).gameObject;
		shop.NextButton = Add<Button> ("NextItemButton", shop.gameObject);
		shop.PreviousButton = Add<Button> ("PreviousItemButton", shop.gameObject);
		// The chained assignment sets all four flags to true.
		shop.isUsingDetailPanel = shop.isShowItemName = shop.isShowItemPrice = shop.InteractButtonFalse = true;

		m.ObjevtivePanel = Obj ("ObjectivePanel", m.gameObject, false);
		TypeWriterEffects writer = Add<TypeWriterEffects> ("Objective", m.ObjevtivePanel);
		writer.AsynchronusScreen = loading.gameObject;
		writer.LevelNumberTxt = Txt ("LevelNumber", m.ObjevtivePanel);
		writer.LevelObjectiveText = Txt ("ObjectiveText", m.ObjevtivePanel);
		writer.LevelsDescription = Objectives ();
		writer.efxSource = writer.gameObject.AddComponent<AudioSource> ();
		writer.typeSound1 = new AudioClip ();
		writer.typeSound2 = new AudioClip ();
	}

	static void GamePlay ()
	{
		Ads ();
		levelObjective objective = Add<levelObjective> ("ObjectivePanel");
		objective.LevelNumberTxt = Txt ("LevelNumber", objective.gameObject);
		objective.LevelObjectiveText = Txt ("ObjectiveText", objective.gameObject);
		objective.LevelsDescription = Objectives ();
		objective.audioSource = objective.gameObject.AddComponent<AudioSource> ();
		objective.typeSound = new AudioClip ();
		gameHandler game = Add<gameHandler> ("GameHandler");
		// These are the coins that WatchVideoToDoubleCoins adds to the balance again.
		game.LevelCoins = 300;
		// A separate hidden loading screen for this scene, which watchVideoSkipLevel opens.
		game.LoadAsynScreen = LoadingScreen ().transform;
	}
}
