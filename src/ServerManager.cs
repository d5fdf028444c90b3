using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Talks to the game's server: its clock and settings, metrics, the daily dungeon leaderboard,
/// logins and the party quest (global goal). Each request is a WWWFormRequest whose callback runs
/// in a later frame, once the answer has come.
/// </summary>
public class ServerManager : MonoBehaviour
{
    const string kServerUrl = "gameserver/";

    public static ServerManager Instance;
    public static GlobalGoal CurrentGlobalGoal;

    public GameServerSettings Settings = new GameServerSettings();

    readonly List<WWWFormRequest> requests = new List<WWWFormRequest>();
    // The device's UTC clock when the server's time arrived.
    DateTime timeReceived = DateTime.UtcNow;

    void Awake()
    {
        Instance = this;
        CurrentGlobalGoal = null;
    }

    void Update()
    {
        foreach (WWWFormRequest request in requests.ToArray())
        {
            if (!request.www.isDone)
                continue;
            requests.Remove(request);
            if (request.www.error != null)
                Debug.Log("[Server] Request failed: " + request.www.error);
            request.callback(request.www.error == null, request.www.text);
        }
    }

    static void Send(string action, WWWForm form, Action<bool, string> callback)
    {
        WWWFormRequest request = new WWWFormRequest();
        request.www = new WWW(kServerUrl + action, form ?? new WWWForm());
        request.callback = callback;
        Instance.requests.Add(request);
    }

    /// <summary>
    /// Asks the server for its time, then for the settings; the callback gets them with whether
    /// both arrived and could be read (else the reason, with the settings as they were).
    /// </summary>
    public void Init(Action<GameServerSettings, bool, DownloadFailureReason> callback)
    {
        Send("time", null, (timeOk, timeText) =>
        {
            if (!timeOk)
            {
                callback(Settings, false, DownloadFailureReason.FailedToGetTime);
                return;
            }
            if (!SetServerTime(timeText))
            {
                callback(Settings, false, DownloadFailureReason.FailedToParseTime);
                return;
            }
            Send("settings", null, (ok, xml) =>
            {
                if (!ok)
                {
                    callback(Settings, false, DownloadFailureReason.FailedToDownloadSettings);
                    return;
                }
                GameServerSettings downloaded;
                try
                {
                    downloaded = (GameServerSettings)new XmlSerializer(typeof(GameServerSettings)).Deserialize(new StringReader(xml));
                }
                catch (Exception e)
                {
                    Debug.LogError("[Server] Couldn't read the settings: " + e.Message);
                    callback(Settings, false, DownloadFailureReason.FailedToParseJSON);
                    return;
                }
                downloaded.CurrentTimeUTC = Settings.CurrentTimeUTC;
                downloaded.EstablishedValidTime = true;
                Settings = downloaded;
                ApplyTime(Settings, Settings.CurrentTimeUTC);
                callback(Settings, true, DownloadFailureReason.None);
            });
        });
    }

    bool SetServerTime(string text)
    {
        DateTime time;
        if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out time))
            return false;
        Settings.CurrentTimeUTC = time;
        Settings.EstablishedValidTime = true;
        timeReceived = DateTime.UtcNow;
        return true;
    }

    /// <summary>
    /// The server's time now: its last answer plus the time passed on the device since.
    /// </summary>
    public DateTime GetServerTimeUTC()
    {
        return Settings.CurrentTimeUTC + (DateTime.UtcNow - timeReceived);
    }

    public void PingServerForTime()
    {
        Send("time", null, (ok, text) =>
        {
            if (!ok || !SetServerTime(text))
                Debug.Log("[Server] No valid time from the server");
        });
    }

    static DateTime ParseUTC(string text)
    {
        return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
    }

    /// <summary>
    /// Works out what depends on the time: the sale and promo run only between their start and
    /// end; the dungeon of the day is the day's entry (days since the dungeon's start, in turn).
    /// </summary>
    static void ApplyTime(GameServerSettings settings, DateTime now)
    {
        GameSale sale = settings.CurrentSale;
        if (sale.Active)
        {
            sale.Active = now >= ParseUTC(sale.StartTime) && now < ParseUTC(sale.EndTime);
            sale.TimeRemaining = ParseUTC(sale.EndTime) - now;
        }

        GamePromo promo = settings.CurrentPromo;
        if (promo != null && promo.Active)
        {
            promo.Active = now >= ParseUTC(promo.StartTime) && now < ParseUTC(promo.EndTime);
            promo.TimeRemaining = ParseUTC(promo.EndTime) - now;
        }

        DailyDungeonSettings dungeon = settings.Dungeon;
        DateTime start = ParseUTC(dungeon.StartTime);
        dungeon.Active = now >= start && now < ParseUTC(dungeon.EndTime);
        dungeon.Valid = dungeon.Active;
        dungeon.ActiveDayIndex = (int)(now - start).TotalDays;
        int entry = dungeon.ActiveDayIndex % dungeon.Dungeons.Length;
        dungeon.ActiveDungeonId = dungeon.Dungeons[entry];
        dungeon.ActiveItemId = dungeon.Items[entry];
        dungeon.ActiveDistance = dungeon.Distances[entry];
        dungeon.TimeRemaining = start.AddDays(dungeon.ActiveDayIndex + 1) - now;
    }

    /// <summary>
    /// Reports a metric, while the server's settings ask for metrics; a caller passing false for
    /// useServerSwitch reports it regardless.
    /// </summary>
    public static void ReportMetricV2(string metricName, int value, bool useServerSwitch = true)
    {
        if (useServerSwitch && !Instance.Settings.Misc.ReportMetrics)
            return;
        WWWForm form = new WWWForm();
        form.AddField("name", metricName);
        form.AddField("value", value);
        Send("metric", form, (ok, text) => { });
    }

    public static void ReportMultiMetricV2(List<string> metricNames, List<int> metricValues)
    {
        if (!Instance.Settings.Misc.ReportMetrics)
            return;
        WWWForm form = new WWWForm();
        form.AddField("names", string.Join(",", metricNames));
        form.AddField("values", string.Join(",", metricValues));
        Send("metrics", form, (ok, text) => { });
    }

    /// <summary>
    /// The distance reached in today's dungeon, on the day's leaderboard.
    /// </summary>
    public static void ReportLBEntry(int score)
    {
        WWWForm form = new WWWForm();
        form.AddField("board", "DailyDungeon_" + Instance.Settings.Dungeon.ActiveDayIndex);
        form.AddField("score", score);
        Send("lbentry", form, (ok, text) => { });
    }

    public static void ReportPlayerLogin()
    {
        WWWForm form = new WWWForm();
        form.AddField("sessions", SaveDataManager.SaveData.SessionCount);
        form.AddField("averageSessionTime", SaveDataManager.SaveData.AverageSessionTime);
        Send("login", form, (ok, text) => { });
    }

    public static void PingTest(Action callback)
    {
        Send("ping", null, (ok, text) => callback());
    }

    /// <summary>
    /// Fetches the party quest. A goal the player has not counted toward yet starts the player's
    /// part in it anew; the party quest button shows while the goal runs.
    /// </summary>
    public static void SyncGlobalGoals()
    {
        Send("goal", null, (ok, xml) =>
        {
            if (!ok)
                return;
            GlobalGoal goal = (GlobalGoal)new XmlSerializer(typeof(GlobalGoal)).Deserialize(new StringReader(xml));
            CurrentGlobalGoal = goal;
            GlobalGoalInfo info = SaveDataManager.SaveData.goalInformation;
            if (info == null || info.oldGoal.Id != goal.Id)
            {
                info = new GlobalGoalInfo();
                SaveDataManager.SaveData.goalInformation = info;
            }
            info.oldGoal = goal;
            Game.UI.SetPartyQuestState(goal.SecsLeftOnGlobal() > 0);
        });
    }

    /// <summary>
    /// Distance run counts toward the party quest when it is of the goal's type and the goal
    /// still runs: the server adds it to the shared total and the player's share grows.
    /// </summary>
    public static void TryAddProgress(GlobalGoalType type, int amount)
    {
        GlobalGoal goal = CurrentGlobalGoal;
        if (goal == null || goal.Type != type || goal.SecsLeftOnGlobal() <= 0)
            return;
        GlobalGoalInfo info = SaveDataManager.SaveData.goalInformation;
        info.fullProgress += amount;
        WWWForm form = new WWWForm();
        form.AddField("id", goal.Id);
        form.AddField("amount", amount);
        Send("goalprogress", form, (ok, text) =>
        {
            if (ok)
                goal.Current = int.Parse(text, CultureInfo.InvariantCulture);
        });
    }
}
