// Stand-in for the Play Games sign-in, leaderboard and achievement service: it keeps scores and
// achievements in memory and prints what it would show.
using System.Collections.Generic;
using UnityEngine;

public class PlayGameServices {
	public static bool signedIn;
	public static readonly Dictionary<string, long> scores = new Dictionary<string, long> ();
	public static readonly List<string> achievements = new List<string> ();

	public static bool isSignedIn () {
		return signedIn;
	}

	public static void authenticate () {
		signedIn = true;
		Debug.Log ("PlayGameServices: signed in");
	}

	// Each board keeps its best score.
	public static void submitScore (string leaderboardId, long score) {
		long best;
		if (!scores.TryGetValue (leaderboardId, out best) || score > best)
			scores[leaderboardId] = score;
	}

	public static void showLeaderboard (string leaderboardId) {
		long best;
		scores.TryGetValue (leaderboardId, out best);
		Debug.Log ("PlayGameServices: leaderboard " + leaderboardId + ": " + best);
	}

	public static void unlockAchievement (string achievementId) {
		if (!achievements.Contains (achievementId))
			achievements.Add (achievementId);
	}

	public static void showAchievements () {
		Debug.Log ("PlayGameServices: achievements unlocked: " + string.Join (", ", achievements));
	}
}
