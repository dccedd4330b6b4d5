// Stand-in for the Google Play games service (Stan's Assets GooglePlayManager): a plain sign-in and
// leaderboard stand-in written from this project's calls (UIMenu, GameController), not the plug-in's
// code. It only keeps what was unlocked and submitted, for tests to read.
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayScore
{
	public string LeaderboardId;
	public long Score;

	public GooglePlayScore(string leaderboardId, long score)
	{
		LeaderboardId = leaderboardId;
		Score = score;
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	/// <summary>Ids of the unlocked achievements, each once, in unlock order.</summary>
	public readonly List<string> UnlockedAchievements = new List<string>();

	/// <summary>Every score submission, in order.</summary>
	public readonly List<GooglePlayScore> SubmittedScores = new List<GooglePlayScore>();

	public void UnlockAchievement(string achievementId)
	{
		Debug.Log("GooglePlayManager: unlock achievement " + achievementId);
		if (!UnlockedAchievements.Contains(achievementId))
			UnlockedAchievements.Add(achievementId);
	}

	public void SubmitScore(string leaderboardId, long score)
	{
		Debug.Log("GooglePlayManager: submit score " + score + " to " + leaderboardId);
		SubmittedScores.Add(new GooglePlayScore(leaderboardId, score));
	}

	/// <summary>The best score submitted to leaderboardId, or null when none was.</summary>
	public long? BestScore(string leaderboardId)
	{
		long? best = null;
		foreach (GooglePlayScore s in SubmittedScores)
			if (s.LeaderboardId == leaderboardId && (best == null || s.Score > best))
				best = s.Score;
		return best;
	}
}
