using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The settings the game's server sends (Resources/ServerSettings.xml in the stand-in), with the
/// server's clock. The platform entry named like Application.platform gives the version,
/// notification and ad networks; the new GameServerSettings() used until the download holds the
/// defaults.
/// </summary>
public class GameServerSettings
{
    public List<GamePlatform> Platforms = new List<GamePlatform>();
    public GameMisc Misc = new GameMisc();
    public GamePromo CurrentPromo = new GamePromo();
    public GameSale CurrentSale = new GameSale();
    public GameShop Shop = new GameShop();
    public DailyDungeonSettings Dungeon = new DailyDungeonSettings();
    public BonusBoxSettings BonusBoxSettings = new BonusBoxSettings();

    // The server's time when it was last asked, and whether it has answered.
    public DateTime CurrentTimeUTC = DateTime.UtcNow;
    public bool EstablishedValidTime;

    public GamePlatform CurrentPlatform
    {
        get
        {
            string name = Application.platform.ToString().ToLower();
            return Platforms.Find(p => p.Name == name) ?? new GamePlatform();
        }
    }

    public GameNotification Notification { get { return CurrentPlatform.Notification; } }

    public GameAds Ads { get { return CurrentPlatform.Ads; } }

    /// <summary>
    /// The current sale while it runs, otherwise null.
    /// </summary>
    public GameSale ActiveSale { get { return CurrentSale.Active ? CurrentSale : null; } }
}
