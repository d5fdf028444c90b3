// Stands in for TinyPlugin, the game's bridge to its Android plug-in: each call is logged.
using UnityEngine;

public static class TinyPlugin
{
    public static void InitAndroidUtils()
    {
        Log("InitAndroidUtils()");
    }

    public static void HandleJavaMessage(string message)
    {
        Log("HandleJavaMessage(" + message + ")");
    }

    public static void Android_Notif_Schedule(int id, float delaySeconds, string title, string message, string smallIcon, string bigIcon)
    {
        Log(string.Format("Android_Notif_Schedule({0}, {1}, {2}, {3}, {4}, {5})", id, delaySeconds, title, message, smallIcon, bigIcon));
    }

    static void Log(string call)
    {
        Debug.Log("[TinyPlugin] " + call);
    }
}
