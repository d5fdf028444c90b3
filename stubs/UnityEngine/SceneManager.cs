// Stand-in for UnityEngine.SceneManagement.SceneManager: loads a plain scene listing, Scenes/<name>.scene in the build output.
using System;
using System.IO;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Load(sceneName, LoadSceneMode.Single); }

        /// <summary>
        /// Loads at once and returns nothing, where Unity returns an AsyncOperation and finishes
        /// loading over later frames.
        /// </summary>
        public static void LoadSceneAsync(string sceneName, LoadSceneMode mode) { Load(sceneName, mode); }

        static void Load(string sceneName, LoadSceneMode mode)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Scenes", sceneName + ".scene");
            if (!File.Exists(file))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: no " + file);
                return;
            }
            if (mode == LoadSceneMode.Single)
                StandIn.ClearObjects();
            StandIn.GoLive(Listing.Build(File.ReadAllText(file), file));
        }
    }
}
