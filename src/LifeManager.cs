using UnityEngine;

/// <summary>
/// The player's stock of continues (hearts), kept in PlayerPrefs so it lasts between sessions.
/// Lives are only added by a paid heart pack (BravomanStore) and spent by continuing after a KO.
/// </summary>
public static class LifeManager
{
	// No key for it appears elsewhere; a new player has none (GetInt of a missing key is 0).
	private const string LIVES_KEY = "LivesRemaining";
	
	public static void boughtLives(int count)
	{
		PlayerPrefs.SetInt(LIVES_KEY, getLivesRemaining() + count);
	}
	
	/// <summary>
	/// A time trial continue spends a life even with none left, so the count stops at zero.
	/// </summary>
	public static void spendLife()
	{
		if(getLivesRemaining() > 0)
			PlayerPrefs.SetInt(LIVES_KEY, getLivesRemaining() - 1);
	}
	
	public static int getLivesRemaining()
	{
		return PlayerPrefs.GetInt(LIVES_KEY);
	}
}
