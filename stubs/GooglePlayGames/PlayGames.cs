// Stand-in for Google Play Games, no network: sign-in succeeds, ReportScore keeps each leaderboard's
// best score and the leaderboard UI writes it. The Com.Google.Android.Gms types that the files in
// src/Assets/Com name are bare declarations: nothing calls them.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		readonly Dictionary<string, long> best = new Dictionary<string, long>();

		public ILocalUser localUser { get; } = new BasicApi.PlayGamesLocalUser();

		public static PlayGamesPlatform Activate()
		{
			UnityEngine.Social.Active = Instance;
			return Instance;
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			best[board] = Math.Max(score, best.GetValueOrDefault(board));
			callback(true);
		}

		public void ShowLeaderboardUI(string board) => UnityEngine.Debug.Log("leaderboard " + board + " best " + best.GetValueOrDefault(board));
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesLocalUser : ILocalUser
	{
		public void Authenticate(Action<bool> callback) => callback(true);
	}
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status
	{
	}

	public class PendingResult<R>
	{
	}

	public class GoogleApiClient
	{
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject
	{
	}
}
