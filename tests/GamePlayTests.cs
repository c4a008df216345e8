/*
 * Drives the splash, loading and gameplay scenes with clicks and timed waits, then checks the
 * texts, the active scene and the values the game keeps. The expected numbers follow from the wait
 * lengths and from the level and unlock prefs set before each load.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
	[Fact]
	public void SplashFillsItsBarThenLoadsTheMainMenu ()
	{
		// With timeScale at 0 the bar is still expected at 53% after 1.5 seconds and the main menu
		// after 3 seconds, so the splash must not run on scaled time.
		Time.timeScale = 0;
		UnityEngine.SceneManagement.SceneManager.LoadScene ("splash");
		Program.Wait (1.5f);
		Assert.Equal ("53 %", Text ("LoadingText"));
		Assert.Equal (0.53f, Get<Image> ("LoadingBar").fillAmount, 2);
		Program.Wait (1.5f);
		Assert.Equal ("mainMenu", Scene);
	}

	[Fact]
	public void LoadingScreenFollowsTheLoadThenSwitches ()
	{
		Load ("mainMenu");
		Do ("click MainMenu loadGamePlay");
		Text percent = Get<Text> ("LoadingPercent");
		Assert.Equal ("0%", percent.text);
		// One frame in, the loading screen reads 33%; 0.1 seconds later it reads 100% and gamePlay
		// is active.
		Program.Wait (Program.FrameTime);
		Assert.Equal ("33%", percent.text);
		Program.Wait (0.1f);
		Assert.Equal ("100%", percent.text);
		Assert.Equal ("gamePlay", Scene);

		gameHandler before = Object.FindObjectOfType<gameHandler> ();
		Do ("click LoadingScreen SetActive true", "click LoadingScreen Reload", "wait 0.2");
		Assert.Equal ("gamePlay", Scene);
		// A destroyed Unity object compares false, so this shows Reload replaced the scene's
		// gameHandler instead of keeping it.
		Assert.False (before);
		Assert.True (Object.FindObjectOfType<gameHandler> ());
		Do ("click LoadingScreen SetActive true", "click LoadingScreen LoadMainMenu", "wait 0.2");
		Assert.Equal ("mainMenu", Scene);
	}

	[Fact]
	public void ObjectiveIsTypedAndSkipShowsItWhole ()
	{
		GameManager.Instance.CurrentLevelNumber = 4;
		Load ("gamePlay");
		string objective = Get<levelObjective> ("ObjectivePanel").LevelsDescription [4];
		Assert.Equal ("Clear the Track of Level No:4", Text ("LevelNumber"));
		// After one second, six characters of the level 4 objective are typed, with one clip
		// played per character.
		Program.Wait (1);
		Assert.Equal (objective.Substring (0, 6), Text ("ObjectiveText"));
		Assert.Equal (6, Get<AudioSource> ("ObjectivePanel").played.Count);
		Do ("click ObjectivePanel SkipObjective", "wait 2");
		Assert.Equal (objective, Text ("ObjectiveText"));
		Do ("click ObjectivePanel HideObjectivePanel");
		Assert.False (Shown ("ObjectivePanel"));
		Assert.True (GameManager.Instance.isTimeStart);
	}

	[Fact]
	public void GamePlayVideosGiveTheirRewards ()
	{
		GameManager.Instance.CurrentLevelNumber = 2;
		PlayerPrefs.SetInt ("LevelUnlock", 2);
		Load ("gamePlay");
		gameHandler game = Get<gameHandler> ("GameHandler");
		game.Health = 10;
		Do ("click GameHandler WatchVideotoGetHealthbtn", "wait 0.1");
		Assert.Equal (100, game.Health);
		Do ("click GameHandler WatchVideotoGetTimebtn", "wait 0.1");
		Assert.Equal (150, game.LevelTime);
		Do ("click GameHandler WatchVideotoDoubleCoinsbtn", "wait 0.1");
		Assert.Equal (300, Coins);

		// Waiting 151 seconds runs the 150-second clock down to 0, and that stops the timer.
		Do ("click ObjectivePanel HideObjectivePanel", "wait 151");
		Assert.Equal (0, game.LevelTime);
		Assert.False (GameManager.Instance.isTimeStart);
		game.Health = 0;
		Do ("click GameHandler WatchVideotoContinuebtn", "wait 1");
		Assert.Equal (100, game.Health);
		// The continue video refills health and gives back time on the clock, which must read 28
		// to 29.5 after the one-second wait.
		Assert.InRange (game.LevelTime, 28, 29.5f);

		Do ("click GameHandler WatchVideotoSkipLevelbtn", "wait 0.3");
		Assert.Equal (3, GameManager.Instance.CurrentLevelNumber);
		Assert.Equal (3, GameManager.Instance.GetLevelUnlock ());
		Assert.False (game);
		Assert.Equal ("Clear the Track of Level No:3", Text ("LevelNumber"));
	}
}
