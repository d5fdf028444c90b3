// Stands in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): the active
// social platform, its local user, and score and achievement reports, recorded in memory and logged.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowLeaderboardUI();
    }

    /// <summary>
    /// The platform Social starts with: signs in a local player and keeps the best score per
    /// leaderboard and the highest progress per achievement.
    /// </summary>
    public class Local : ISocialPlatform, ILocalUser
    {
        public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
        public readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();

        bool signedIn;

        public ILocalUser localUser
        {
            get { return this; }
        }

        public bool authenticated
        {
            get { return signedIn; }
        }

        public string userName
        {
            get { return "Local Player"; }
        }

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            Debug.Log("[Social] Signed in " + userName);
            if (callback != null)
                callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Report(Scores, board, score, "Score", "Score " + score + " reported to " + board, callback);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Report(Achievements, achievementID, progress, "Achievement", "Achievement " + achievementID + " at " + progress, callback);
        }

        /// <summary>
        /// While signed in, keeps the value if it is the key's highest and logs the report; callback
        /// learns whether it was taken.
        /// </summary>
        void Report<T>(Dictionary<string, T> highest, string key, T value, string kind, string report, Action<bool> callback) where T : IComparable<T>
        {
            if (signedIn)
            {
                T old;
                if (!highest.TryGetValue(key, out old) || value.CompareTo(old) > 0)
                    highest[key] = value;
                Debug.Log("[Social] " + report);
            }
            else
            {
                Debug.Log("[Social] " + kind + " not reported: not signed in");
            }
            if (callback != null)
                callback(signedIn);
        }

        public void ShowLeaderboardUI()
        {
            foreach (var pair in Scores)
                Debug.Log("[Social] Leaderboard " + pair.Key + ": " + userName + " " + pair.Value);
        }
    }
}
