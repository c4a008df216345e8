using UnityEngine;

/// <summary>
/// Created on first access, as MyAdsHandler is. Coins and the count of open levels are kept in
/// PlayerPrefs; the rest lasts for the run.
/// </summary>
public class GameManager
{
	private static GameManager instance;
	public int CurrentLevelNumber;
	public int SelectedCharacter;
	public bool isTimeStart;

	GameManager()
	{
	}
	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}

	public int GetCoins()
	{
		return PlayerPrefs.GetInt("Coins");
	}
	/// <summary>
	/// Adds coins to the balance.
	/// </summary>
	public void SetCoins(int coins)
	{
		PlayerPrefs.SetInt("Coins", GetCoins() + coins);
	}
	public void SetCoinsOnStart(int coins)
	{
		PlayerPrefs.SetInt("Coins", coins);
	}
	public void DeductCoins(int coins)
	{
		PlayerPrefs.SetInt("Coins", GetCoins() - coins);
	}
	/// <summary>
	/// The count of open levels: with 3, levels 1 to 3 are open.
	/// </summary>
	public int GetLevelUnlock()
	{
		return PlayerPrefs.GetInt("LevelUnlock");
	}
	public void SetLevelUnlock()
	{
		PlayerPrefs.SetInt("LevelUnlock", GetLevelUnlock() + 1);
	}
	public void DeleteAllPrefs()
	{
		PlayerPrefs.DeleteAll();
	}
}
