// Stands in for the AppLovin ads plug-in: no ad ever loads or shows and no video is ever rewarded.
// Its events go to the listener object by SendMessage("onAppLovinEventReceived"), as the SDK sends them.
using UnityEngine;

public static class AppLovin
{
    static string listenerName;

    public static void InitializeSdk()
    {
        Debug.Log("[AppLovin] SDK initialized");
    }

    public static void SetUnityAdListener(string gameObjectToNotify)
    {
        listenerName = gameObjectToNotify;
    }

    public static void PreloadInterstitial()
    {
        Send("LOADINTERFAILED");
    }

    public static bool HasPreloadedInterstitial()
    {
        return false;
    }

    /// <summary>
    /// With nothing loaded, nothing is displayed: the listener hears the ad hidden.
    /// </summary>
    public static void ShowInterstitial()
    {
        Send("HIDDENINTER");
    }

    public static void LoadRewardedInterstitial()
    {
        Send("LOADREWARDEDFAILED");
    }

    public static bool IsIncentInterstitialReady()
    {
        return false;
    }

    /// <summary>
    /// With nothing loaded, nothing plays and no reward is approved: the listener hears the video hidden.
    /// </summary>
    public static void ShowRewardedInterstitial()
    {
        Send("HIDDENREWARDED");
    }

    static void Send(string eventName)
    {
        GameObject listener = listenerName == null ? null : GameObject.Find(listenerName);
        if (listener == null)
        {
            Debug.Log("[AppLovin] " + eventName + " (no listener)");
            return;
        }
        listener.SendMessage("onAppLovinEventReceived", eventName);
    }
}
