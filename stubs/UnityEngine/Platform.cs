// Stand-in for the platform services that the game reaches through UnityEngine: the Unity Ads API
// (UnityEngine.Advertisements), whose rewarded video is always ready and reports Finished, and
// Social, which keeps each leaderboard's best score in memory and prints the boards.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Social
	{
		internal static readonly Dictionary<string, long> boards = new Dictionary<string, long>();
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!boards.TryGetValue(board, out long best) || score > best) boards[board] = score;
			UnityPlayer.Print("Social.ReportScore " + score + " to " + board);
			if (callback != null) callback(true);
		}
		public static void ShowLeaderboardUI()
		{
			UnityPlayer.Print("Leaderboards:" + (boards.Count == 0 ? " none" : ""));
			foreach (KeyValuePair<string, long> b in boards) UnityPlayer.Print("  " + b.Key + ": " + b.Value);
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool IsReady() { return true; }
		public static bool IsReady(string placementId) { return true; }
		public static void Show(string placementId, ShowOptions options)
		{
			UnityPlayer.Print("Advertisement.Show " + placementId);
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
