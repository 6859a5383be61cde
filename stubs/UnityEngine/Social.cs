// Stand-in for the engine's Social API (sign-in and leaderboard), here backed by nothing: the local
// user signs in at once, a reported score is kept per board id and answered true, and showing the
// board is counted.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static ILocalUser localUser = new LocalUser();

		public static Dictionary<string, long> reportedScores = new Dictionary<string, long>();

		public static int leaderboardShown = 0;

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			reportedScores[board] = score;
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			leaderboardShown++;
		}
	}
}
