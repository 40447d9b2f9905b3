using UnityEngine;

/// <summary>
/// Leaderboards through the platform's Social API.
/// </summary>
public static class _GoogleService {

	public static void ShowLeaderBoard (string leaderboardId) {
		Social.ShowLeaderboardUI ();
	}

	public static void SubmitScore (int score, string leaderboardId) {
		Social.ReportScore (score, leaderboardId, success => Debug.Log ("score submitted: " + success));
	}
}
