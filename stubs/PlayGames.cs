// Stand-in for the Play Games sign-in service (UnityEngine.Social, UnityEngine.SocialPlatforms,
// GooglePlayGames and GooglePlayGames.BasicApi): no server. The local user signs in at once; scores
// and achievement progress reported while signed in are kept in Social.reportedScores and
// Social.reportedProgress and answered with success, otherwise answered with failure; the Show*UI
// calls print what was reported.
using System;
using System.Collections.Generic;
using GooglePlayGames;

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
    }

    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        private class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                // Sign-in always succeeds and calls back before returning in this stub; the real
                // service can fail and may answer later.
                authenticated = true;
                callback(true);
            }
        }

        private static LocalUser user = new LocalUser();

        /// <summary>Stand-in-only: the scores reported while signed in, by leaderboard.</summary>
        public static readonly List<KeyValuePair<string, long>> reportedScores = new List<KeyValuePair<string, long>>();

        /// <summary>Stand-in-only: the achievement progress reported while signed in.</summary>
        public static readonly List<KeyValuePair<string, double>> reportedProgress = new List<KeyValuePair<string, double>>();

        public static ISocialPlatform Active { get; set; }

        public static ILocalUser localUser
        {
            get { return user; }
        }

        internal static void SignOut()
        {
            user.authenticated = false;
        }

        internal static void Reset()
        {
            user = new LocalUser();
            Active = null;
            reportedScores.Clear();
            reportedProgress.Clear();
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated)
            {
                reportedScores.Add(new KeyValuePair<string, long>(board, score));
            }
            callback(user.authenticated);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated)
            {
                reportedProgress.Add(new KeyValuePair<string, double>(achievementID, progress));
            }
            callback(user.authenticated);
        }

        public static void ShowAchievementsUI()
        {
            foreach (KeyValuePair<string, double> progress in reportedProgress)
            {
                Debug.Log("Achievement " + progress.Key + ": " + progress.Value + "%");
            }
        }

        internal static void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> score in reportedScores)
            {
                Debug.Log("Leaderboard " + score.Key + ": " + score.Value);
            }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using UnityEngine;
    using UnityEngine.SocialPlatforms;

    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesPlatform instance;

        public static bool DebugLogEnabled { get; set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            // The configuration is ignored in this stub; the real platform sets itself up from it.
            instance = new PlayGamesPlatform();
        }

        /// <summary>Makes the initialized instance Social.Active.</summary>
        public static PlayGamesPlatform Activate()
        {
            // Without an earlier InitializeInstance, this stub sets Social.Active to null and
            // returns null, whereas the real Activate first creates an instance with the default
            // configuration.
            Social.Active = instance;
            return instance;
        }

        public void SignOut()
        {
            Social.SignOut();
        }

        public void ShowLeaderboardUI()
        {
            Social.ShowLeaderboardUI();
        }
    }
}
