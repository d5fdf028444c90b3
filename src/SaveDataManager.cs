using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The game's saves: the device settings (settings.xml) and the player data with its three player
/// slots (savedata.xml), plain XML under Application.persistentDataPath, and the cloud copy of
/// the player data through TinyGPS.
/// </summary>
public static class SaveDataManager
{
    public enum DataKey
    {
        ratingCountdown
    }

    public class SettingsData
    {
        public int timesPlayed;
        public bool purchaseDoubleXP;
        public bool purchaseRemovedAds;
        public bool purchaseEpicCoinDoubler;
        public int dungeonDay = -1;
        public int adCounter;
        public bool hasRated;
        public int ratingCountdown = 5;
        public int lastNotificationId = -1;
        public bool recievedBirthdayPackage;
        // Ids of the bundles bought on this device.
        public List<int> purchasedBundles = new List<int>();
    }

    public class PlayerSaveData
    {
        public float curSessionTime;
        public List<PlayerDef> Players = new List<PlayerDef>();
        public bool sawPushNotificationWarning;
        public bool noPushNotifications;
        public bool hasAppActive;
        public bool sawBuffShop;
        public int SessionCount;
        public int AverageSessionTime;
        public GlobalGoalInfo goalInformation;
    }

    const int kPlayerSlots = 3;
    const string kCloudFileName = "SaveData";

    public static SettingsData Settings;
    public static PlayerSaveData SaveData;

    static string SettingsPath { get { return Path.Combine(Application.persistentDataPath, "settings.xml"); } }
    static string SaveDataPath { get { return Path.Combine(Application.persistentDataPath, "savedata.xml"); } }

    /// <summary>
    /// Loads both files. A missing file starts anew; an unreadable one is reported and starts anew,
    /// and the next save writes over it.
    /// </summary>
    public static void Init()
    {
        Settings = Load<SettingsData>(SettingsPath);
        SaveData = Load<PlayerSaveData>(SaveDataPath);
        InitPlayers();
    }

    static T Load<T>(string path) where T : class, new()
    {
        try
        {
            return XMLUtil.LoadXMLAs<T>(path, false);
        }
        catch (Exception e)
        {
            Debug.LogError("[Save] Couldn't read " + path + ", starting anew: " + e.Message);
            return new T();
        }
    }

    /// <summary>
    /// Exactly three player slots, each sized to the game's tables.
    /// </summary>
    static void InitPlayers()
    {
        while (SaveData.Players.Count < kPlayerSlots)
            SaveData.Players.Add(new PlayerDef());
        foreach (PlayerDef player in SaveData.Players)
            player.Init();
    }

    public static void SaveSettings()
    {
        XMLUtil.SaveXMLAs(Settings, SettingsPath, false);
    }

    /// <summary>
    /// Changes the setting by the amount (-1 counts the rating countdown down one game) and saves.
    /// </summary>
    public static void SetSetting(DataKey key, int amount)
    {
        switch (key)
        {
            case DataKey.ratingCountdown:
                Settings.ratingCountdown += amount;
                break;
        }
        SaveSettings();
    }

    public static void SavePlayerData(bool toCloud = false)
    {
        XMLUtil.SaveXMLAs(SaveData, SaveDataPath, false);
        if (toCloud)
            TinyGPS.SaveToCloud(kCloudFileName);
    }

    public static void SavePlayerDataToCloud()
    {
        SavePlayerData(true);
    }

    public static byte[] SavePlayerDataToBytes()
    {
        using (MemoryStream stream = new MemoryStream())
        {
            new XmlSerializer(typeof(PlayerSaveData)).Serialize(stream, SaveData);
            return stream.ToArray();
        }
    }

    /// <summary>
    /// Asks the cloud for its copy of the player data; OnLoadDataSuccess receives it.
    /// </summary>
    public static void InitialSync_Begin()
    {
        TinyGPS.OnLoadDataSuccess = OnLoadDataSuccess;
        TinyGPS.LoadFromCloud(kCloudFileName);
    }

    /// <summary>
    /// The cloud copy (Base64 of SavePlayerDataToBytes) replaces the local player data when it has
    /// seen more sessions, as it does when the local save was lost or another device played on.
    /// </summary>
    public static void OnLoadDataSuccess(string data)
    {
        byte[] bytes = Convert.FromBase64String(data);
        if (bytes.Length == 0)
        {
            Debug.Log("[Save] No player data in the cloud yet");
            return;
        }

        PlayerSaveData cloud;
        try
        {
            using (MemoryStream stream = new MemoryStream(bytes))
                cloud = (PlayerSaveData)new XmlSerializer(typeof(PlayerSaveData)).Deserialize(stream);
        }
        catch (Exception e)
        {
            Debug.LogError("[Save] Couldn't read the cloud player data: " + e.Message);
            return;
        }

        if (cloud.SessionCount <= SaveData.SessionCount)
        {
            Debug.Log("[Save] Kept the local player data (" + SaveData.SessionCount + " sessions, cloud " + cloud.SessionCount + ")");
            return;
        }
        Debug.Log("[Save] Loaded the cloud player data (" + cloud.SessionCount + " sessions)");
        SaveData = cloud;
        InitPlayers();
        SavePlayerData();
    }
}
