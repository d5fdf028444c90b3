// Stands in for TinyPlugin, the game's bridge to its Android plug-in: each call is recorded and logged.
using System.Collections.Generic;
using UnityEngine;

public static class TinyPlugin
{
    /// <summary>
    /// Every call made, in order, as "Name(arguments)".
    /// </summary>
    public static readonly List<string> Calls = new List<string>();

    public static void InitAndroidUtils()
    {
        Record("InitAndroidUtils()");
    }

    public static void HandleJavaMessage(string message)
    {
        Record("HandleJavaMessage(" + message + ")");
    }

    public static void Android_Notif_Schedule(int id, float delaySeconds, string title, string message, string smallIcon, string bigIcon)
    {
        Record(string.Format("Android_Notif_Schedule({0}, {1}, {2}, {3}, {4}, {5})", id, delaySeconds, title, message, smallIcon, bigIcon));
    }

    static void Record(string call)
    {
        Calls.Add(call);
        Debug.Log("[TinyPlugin] " + call);
    }
}
