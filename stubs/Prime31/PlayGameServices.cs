// Stand-in for the Prime31 Google Play Game Services plugin (not the real library): keeps what it is sent (scores,
// achievement steps and unlocks, the leaderboard last shown) and logs it; nothing leaves the machine.
// Cleared on Host.Resetting.
using System.Collections.Generic;
using UnityEngine;

public enum GPGLeaderboardTimeScope { AllTime }

public static class PlayGameServices
{
	public static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
	public static readonly Dictionary<string, int> achievementSteps = new Dictionary<string, int>();
	public static readonly List<string> unlockedAchievements = new List<string>();
	public static string shownLeaderboard;

	static PlayGameServices()
	{
		Host.Resetting += () => { scores.Clear(); achievementSteps.Clear(); unlockedAchievements.Clear(); shownLeaderboard = null; };
	}

	public static void submitScore(string leaderboardId, long score)
	{
		if (!scores.ContainsKey(leaderboardId))
			scores[leaderboardId] = new List<long>();
		scores[leaderboardId].Add(score);
		Debug.Log("PlayGameServices.submitScore " + leaderboardId + " " + score);
	}

	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope)
	{
		shownLeaderboard = leaderboardId;
		Debug.Log("PlayGameServices.showLeaderboard " + leaderboardId + " " + timeScope);
	}

	public static void incrementAchievement(string achievementId, int numSteps)
	{
		int steps;
		achievementSteps.TryGetValue(achievementId, out steps);
		achievementSteps[achievementId] = steps + numSteps;
		Debug.Log("PlayGameServices.incrementAchievement " + achievementId + " " + numSteps);
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		unlockedAchievements.Add(achievementId);
		Debug.Log("PlayGameServices.unlockAchievement " + achievementId);
	}
}
