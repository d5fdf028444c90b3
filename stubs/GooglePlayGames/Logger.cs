// Stands in for the Google Play Games plug-in's OurUtils.Logger: the plug-in's log lines.
namespace GooglePlayGames.OurUtils
{
    public static class Logger
    {
        public static void d(string msg)
        {
            UnityEngine.Debug.Log("[Play Games] " + msg);
        }
    }
}
