// Stand-in for UnityEngine.Application: the player's platform, data folder, and the requests to open a link or quit.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11
    }

    public static class Application
    {
        public static bool isEditor { get { return false; } }

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        /// <summary>The bundle identifier of a build; the stand-in has no build settings and names a neutral one.</summary>
        public static string identifier { get { return "com.example.game"; } }

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>A folder under the working directory, or the one the environment variable GAME_DATA_DIR names.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Directory.GetCurrentDirectory(), "gamedata");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static void OpenURL(string url)
        {
            StandIn.openedUrls.Add(url);
            Debug.Log("Application.OpenURL " + url);
        }

        public static void Quit()
        {
            StandIn.QuitRequested = true;
            Debug.Log("Application.Quit");
        }
    }
}
