// Stands in for the Google Play Games plug-in's PlayGamesPlatform: signs in a local player and
// gives the saved-games client that keeps files under Application.persistentDataPath.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
    /// <summary>
    /// Signs in a local player with no account or network, and its leaderboard UI only logs this
    /// player's best score instead of showing Google's leaderboard screen.
    /// </summary>
    public class PlayGamesPlatform : Local
    {
        static PlayGamesPlatform instance;

        readonly PlayGamesClientConfiguration configuration;
        readonly ISavedGameClient savedGameClient;

        PlayGamesPlatform(PlayGamesClientConfiguration config)
        {
            configuration = config;
            savedGameClient = new LocalSavedGameClient(this);
        }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                    instance = new PlayGamesPlatform(new PlayGamesClientConfiguration.Builder().Build());
                return instance;
            }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration config)
        {
            instance = new PlayGamesPlatform(config);
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>
        /// Null unless the configuration enabled saved games.
        /// </summary>
        public ISavedGameClient SavedGame
        {
            get { return configuration.EnableSavedGames ? savedGameClient : null; }
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            long score;
            if (Scores.TryGetValue(leaderboardId, out score))
                Debug.Log("[Social] Leaderboard " + leaderboardId + ": " + userName + " " + score);
            else
                Debug.Log("[Social] Leaderboard " + leaderboardId + ": no scores");
        }
    }
}
