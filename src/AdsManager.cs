using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Interstitials and rewarded videos, by the networks' priority the server sends. Only the
/// AppLovin plug-in is in the game; the other networks have no ads to give.
/// </summary>
public class AdsManager
{
    public static readonly E.AdNetworks[] FallbackAdNetworks = new E.AdNetworks[] { E.AdNetworks.AppLovin };

    public List<E.AdNetworks> interNetworks = new List<E.AdNetworks>(FallbackAdNetworks);
    public List<E.AdNetworks> videoNetworks = new List<E.AdNetworks>(FallbackAdNetworks);

    /// <summary>
    /// Gets the rewarded video's result: true when the reward was approved (Game's AppLovin events).
    /// </summary>
    public Action<bool> curCall;

    public void Init()
    {
        AppLovin.InitializeSdk();
        Game.Instance.InitApplovinCallBack();
        AppLovin.PreloadInterstitial();
        AppLovin.LoadRewardedInterstitial();
    }

    /// <summary>
    /// Shows an interstitial from the first network that has one ready (or from the one given),
    /// unless ads were removed by a purchase and the ad isn't forced.
    /// </summary>
    public void ShowInterstitial(bool force, E.AdNetworks network = E.AdNetworks.AppLovin)
    {
        if (!force && SaveDataManager.Settings.purchaseRemovedAds)
            return;
        if ((force ? network == E.AdNetworks.AppLovin : interNetworks.Contains(E.AdNetworks.AppLovin))
            && AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
            return;
        }
        Debug.Log("[Ads] No interstitial ready");
        AppLovin.PreloadInterstitial();
    }

    /// <summary>
    /// Shows a rewarded video from the first network that has one ready (or from the one given),
    /// while the server's settings offer videos or the video is forced; callback learns whether
    /// it was rewarded, false when no video could be shown.
    /// </summary>
    public void ShowVideoAd(bool force, Action<bool> callback, bool useNetwork = false, E.AdNetworks network = E.AdNetworks.AppLovin)
    {
        curCall = callback;
        if ((force || Game.ServerSettings.Misc.AdGoldWatch)
            && (useNetwork ? network == E.AdNetworks.AppLovin : videoNetworks.Contains(E.AdNetworks.AppLovin))
            && AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            return;
        }
        Debug.Log("[Ads] No rewarded video to show");
        AppLovin.LoadRewardedInterstitial();
        if (curCall != null)
            curCall(false);
    }
}
