// Stand-in for the Google Play Games plugin (PlayGamesPlatform, PlayGamesClientConfiguration): sign-in always succeeds, scores and achievements are kept in memory and logged, UIs log that they would open; callbacks run at once.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Nothing leaves the process: Authenticate never fails, scores and achievement progress stay
	/// in two dictionaries that keep the larger value, and reports made while signed out are
	/// refused with false.
	/// </summary>
	public enum DataSource { ReadCacheOrNetwork, ReadNetworkOnly }

	public class PlayGamesClientConfiguration
	{
		public bool EnableSavedGames { get; private set; }

		public class Builder
		{
			bool savedGames;
			public Builder EnableSavedGames() { savedGames = true; return this; }
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration { EnableSavedGames = savedGames }; }
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static bool DebugLogEnabled;
		static PlayGamesPlatform instance;
		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform(new PlayGamesClientConfiguration.Builder().Build())); } }

		/// <summary>Best score per leaderboard and progress per achievement, as the servers would keep them.</summary>
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
		readonly LocalUser user = new LocalUser();
		public ISavedGameClient SavedGame { get; private set; }
		public ILocalUser localUser { get { return user; } }

		PlayGamesPlatform(PlayGamesClientConfiguration configuration)
		{
			SavedGame = new SavedGameFiles(() => user.authenticated);
			Debug.Log("Play Games: initialized, saved games " + (configuration.EnableSavedGames ? "enabled" : "disabled"));
		}

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			if (instance != null) Debug.Log("Play Games: already initialized, call ignored");
			else instance = new PlayGamesPlatform(configuration);
		}
		public static PlayGamesPlatform Activate() { Social.Active = Instance; return Instance; }

		public void SignOut() { user.authenticated = false; Debug.Log("Play Games: signed out"); }
		public void ShowAchievementsUI() { Debug.Log("Play Games: the achievements UI would open (" + achievements.Count + " reported)"); }
		public void ShowLeaderboardUI(string leaderboardId) { Debug.Log("Play Games: the leaderboard UI would open for " + leaderboardId); }

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			// Unlike Play Games, where a leaderboard can rank lower scores as better, the larger
			// score is always kept.
			if (user.authenticated) scores[board] = scores.TryGetValue(board, out long best) ? Math.Max(best, score) : score;
			Debug.Log("Play Games: score " + score + " to " + board + (user.authenticated ? "" : " refused: not signed in"));
			callback?.Invoke(user.authenticated);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (user.authenticated) achievements[achievementID] = achievements.TryGetValue(achievementID, out double was) ? Math.Max(was, progress) : progress;
			Debug.Log("Play Games: achievement " + achievementID + " at " + progress + (user.authenticated ? "" : " refused: not signed in"));
			callback?.Invoke(user.authenticated);
		}

		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Debug.Log("Play Games: signed in");
				callback?.Invoke(true);
			}
		}
	}
}
