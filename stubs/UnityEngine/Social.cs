// Stand-in for Unity's Social API: it forwards to the platform that was activated (Social.Active)
// and reports failure before one is.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; }

        /// <summary>
        /// Before a platform is set, the user here always fails Authenticate; Unity instead falls
        /// back to its own local platform.
        /// </summary>
        public static ILocalUser localUser => Active != null ? Active.localUser : new Nobody();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (Active == null)
            {
                callback(false);
            }
            else
            {
                Active.ReportScore(score, board, callback);
            }
        }

        public static void ShowLeaderboardUI() => Active?.ShowLeaderboardUI();

        class Nobody : ILocalUser
        {
            public void Authenticate(Action<bool> callback) => callback(false);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportScore(long score, string board, Action<bool> callback);

        void ShowLeaderboardUI();
    }
}
