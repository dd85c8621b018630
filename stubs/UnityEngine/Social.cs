// A plain stand-in for the Game Center service behind Unity's Social API: it signs the local player
// in and keeps each leaderboard's best score for the run.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static readonly SortedDictionary<string, long> best = new SortedDictionary<string, long>();
		public static ILocalUser localUser { get; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!best.TryGetValue(board, out long old) || score > old)
			{
				best[board] = score;
			}
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("leaderboards:");
			foreach (KeyValuePair<string, long> board in best)
			{
				Debug.Log("  " + board.Key + " " + board.Value);
			}
		}

		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback(true);
			}
		}
	}
}
