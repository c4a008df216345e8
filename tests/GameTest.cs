/*
 * Base for every test: the static constructor sets the scenes up once, and each instance resets
 * the static state that tests share. xUnit builds a new instance per test, and parallel runs are
 * off because that state is shared.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test loads a scene as the example builds it and drives it with the example's commands.
public abstract class GameTest
{
	static GameTest () => Scenes.Setup ();

	protected GameTest ()
	{
		PlayerPrefs.DeleteAll ();
		Advertisement.hasAd = AppLovin.hasAd = Vungle.hasAd = true;
		UnityPurchasing.Pays = false;
		Item_Selecter.currentChar = 0;
		GameManager.Instance.CurrentLevelNumber = 0;
		GameManager.Instance.isTimeStart = false;
		Time.timeScale = 1;
	}

	protected static void Load (string scene)
	{
		SceneManager.LoadScene (scene);
		// Lets one frame pass so the loaded scene is active before a test looks it up.
		Program.Wait (Program.FrameTime);
	}

	protected static void Do (params string[] commands)
	{
		foreach (string command in commands)
			Program.Command (command);
	}

	protected static string Scene => SceneManager.GetActiveScene ().name;
	/// <summary>
	/// GameObject.Find returns only active objects, so Shown is false for a hidden panel, and Text
	/// and Get throw when the name is not active.
	/// </summary>
	protected static bool Shown (string name) => GameObject.Find (name) != null;
	protected static string Text (string name) => GameObject.Find (name).GetComponent<UnityEngine.UI.Text> ().text;
	protected static T Get<T> (string name) => GameObject.Find (name).GetComponent<T> ();
	protected static int Coins => GameManager.Instance.GetCoins ();
}
