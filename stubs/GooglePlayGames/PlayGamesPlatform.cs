// Stand-in for the Google Play Games plugin: once activated it is Social's platform; it signs the
// player in at once, keeps each leaderboard's best score in memory and prints them as its
// leaderboard screen.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static readonly Dictionary<string, long> best = new Dictionary<string, long>();
        static PlayGamesPlatform instance;
        bool signedIn;

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => instance = new PlayGamesPlatform();

        public static void Activate() => Social.Active = instance;

        public ILocalUser localUser => this;

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn && (!best.TryGetValue(board, out long old) || score > old))
            {
                best[board] = score;
            }
            callback(signedIn);
        }

        public void ShowLeaderboardUI()
        {
            if (best.Count == 0)
            {
                Engine.Print("leaderboard: no scores yet");
            }
            foreach (KeyValuePair<string, long> board in best)
            {
                Engine.Print($"leaderboard {board.Key}: best {board.Value}");
            }
        }
    }
}
