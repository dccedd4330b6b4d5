using UnityEngine;

/// <summary>
/// The player's score, saved as "LastScore". Every change is announced through
/// GameManager.ChangeScore with the new total.
/// </summary>
public static class Player
{
	const string scoreKey = "LastScore";

	/// <summary>
	/// The points the running level has earned. A level is told apart by its "GameController"
	/// object, so a reloaded level starts again from 0.
	/// </summary>
	public static int hitScore;
	static GameObject scoredLevel;

	/// <summary>
	/// Points earned in a level: the hit's points and the price of the ball that made it.
	/// </summary>
	public static void RunTimeScore(int points, int ballPrice)
	{
		GameObject level = GameObject.FindGameObjectWithTag("GameController");
		if (level != scoredLevel)
		{
			scoredLevel = level;
			hitScore = 0;
		}
		hitScore += points + ballPrice;
		AddScore(points + ballPrice);
	}

	/// <summary>
	/// Points given outside play, such as social rewards.
	/// </summary>
	public static void RunTimeScore(int points)
	{
		AddScore(points);
	}

	public static void AddPurchasedCoins(int coins, int bonus)
	{
		AddScore(coins + bonus);
	}

	public static int GetScore()
	{
		return EncryptedPlayerPrefs.GetInt(scoreKey);
	}

	static void AddScore(int amount)
	{
		int score = GetScore() + amount;
		EncryptedPlayerPrefs.SetInt(scoreKey, score);
		GameManager.ChangeScore(score);
	}
}
