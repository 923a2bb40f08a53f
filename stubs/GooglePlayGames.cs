// Stand-in for Google Play Games (GooglePlayGames), sign-in and leaderboards: Activate makes it
// Social.Active; no account signs in here, so sign-in and score reports answer false.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform ();

		public static PlayGamesPlatform Activate ()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }
		public void Authenticate (Action<bool> callback) { callback (false); }
		public void ReportScore (long score, string board, Action<bool> callback) { callback (false); }
		public void ShowLeaderboardUI () { Debug.Log ("PlayGamesPlatform.ShowLeaderboardUI"); }
	}
}
