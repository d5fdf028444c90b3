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
            if (signedIn)
            {
                long best;
                if (!Scores.TryGetValue(board, out best) || score > best)
                    Scores[board] = score;
                Debug.Log("[Social] Score " + score + " reported to " + board);
            }
            else
            {
                Debug.Log("[Social] Score not reported: not signed in");
            }
            if (callback != null)
                callback(signedIn);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (signedIn)
            {
                double old;
                if (!Achievements.TryGetValue(achievementID, out old) || progress > old)
                    Achievements[achievementID] = progress;
                Debug.Log("[Social] Achievement " + achievementID + " at " + progress);
            }
            else
            {
                Debug.Log("[Social] Achievement not reported: not signed in");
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
