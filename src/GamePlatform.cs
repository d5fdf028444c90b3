using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Game platform and its corresponding settings
/// </summary>
[Serializable]
public class GamePlatform
{
    /// <summary>
    /// The name of the platform for this game to which this data applies
    /// </summary>
    [Note("Name of the platform in lowercase e.g. 'android' or 'iphoneplayer'")]
    [SerializeField]
    public string Name;

    /// <summary>
    /// The latest version number of the game for this platform that is currently live and served to the players
    /// </summary>
    [Note("The latest version of the game that's currently live on this platform")]
    [SerializeField]
    public string LatestVersion;

    /// <summary>
    /// Notification settings for this platform
    /// </summary>
    [SerializeField]
    public GameNotification Notification;

    /// <summary>
    /// Ads settings for this platform
    /// </summary>
    [SerializeField]
    public GameAds Ads;

    /// <summary>
    /// Fills every field, so a new record has no null sub-objects and a usable version string.
    /// </summary>
    public GamePlatform()
    {
        Name = string.Empty;
        LatestVersion = "1.0.0";
        Ads = new GameAds();
        // Copied into new lists, so reordering one platform's networks leaves
        // AdsManager.FallbackAdNetworks and the other list untouched.
        Ads.Inter = new List<E.AdNetworks>(AdsManager.FallbackAdNetworks);
        Ads.Video = new List<E.AdNetworks>(AdsManager.FallbackAdNetworks);

        Notification = new GameNotification();
        Notification.Id = -1;
        // Matches the LatestVersion default.
        Notification.MinVersion = "1.0.0";
    }
}
