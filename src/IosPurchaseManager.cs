/*
 * Declares plain serializable data holders, grouped by topic: notifications, miscellaneous tuning
 * values, sales, ad network lists, shop tab item ids, promotions and daily dungeon schedules. None
 * of these classes has methods, so filling and reading them is left to other code. Fields marked
 * SerializeField are loaded by serialization. Fields marked NonSerialized and Hide hold only
 * runtime values. WWWFormRequest pairs a pending web request with the callback that will receive
 * its outcome.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using E;


[Serializable]
public class GameNotification
{
    [SerializeField]
    public int Id;

    [SerializeField]
    public string MinVersion;

    [SerializeField]
    public string Message;

    [SerializeField]
    public string Title;

    [SerializeField]
    public string Date;
}

[Serializable]
public class GameMisc
{
    [SerializeField]
    public bool AdGoldWatch;

    [SerializeField]
    public int AdRate;

    [SerializeField]
    public bool showTheRateUsPopup = false;

    [SerializeField]
    public bool ReportMetrics = true;

    /// <summary>
    /// The initializers in this class give the values a new instance starts with before any
    /// serialized data is applied.
    /// </summary>
    [SerializeField]
    public int StarterBundleHoursActive = 48;

    [SerializeField]
    public int crusadeHourRequirement = 22;

    [SerializeField]
    public int playerRevivePopUpTime = 3;

    [SerializeField]
    public int freeLootChestMinutesWait = 6;

    [SerializeField]
    public int maxAmountOfUseableItemSlots = 32;
}

[Serializable]
public class GameSale
{
    [SerializeField]
    public bool Active;

    [SerializeField]
    public bool IsWeekly;

    [SerializeField]
    public bool IsMonthly;

    [SerializeField]
    public float Amount;

    [SerializeField]
    public int[] ItemIds;

    /// <summary>
    /// Start and end times are kept as raw strings, so any conversion to dates has to be done by
    /// whoever reads them.
    /// </summary>
    [SerializeField]
    public string StartTime;

    [SerializeField]
    public string EndTime;

    /// <summary>
    /// Left out of serialization, so it stays a zero TimeSpan until code sets it.
    /// </summary>
    [NonSerialized]
    [Hide]
    public TimeSpan TimeRemaining;
}

[Serializable]
public class GameAds
{
    [SerializeField]
    public List<AdNetworks> Inter;

    [SerializeField]
    public List<AdNetworks> Video;
}

[Serializable]
public class GameShop
{
    [SerializeField]
    public int[] Tab0;

    [SerializeField]
    public int[] Tab1;

    [SerializeField]
    public int[] Tab2;

    [SerializeField]
    public int[] Tab3;

    [SerializeField]
    public int[] bestValueIds;

    [SerializeField]
    public int[] mostPopularIds;
}

[Serializable]
public class GamePromo
{
    [SerializeField]
    public string Name;

    [SerializeField]
    public string Desc;

    [SerializeField]
    public string Icon;

    [SerializeField]
    public bool Active;

    [SerializeField]
    public int Attribute;

    [SerializeField]
    public int GameType;

    [SerializeField]
    public float Value;

    [SerializeField]
    public bool IsTotalDistanceGoldReward;

    [SerializeField]
    public bool IsBonusEpicReward;

    [SerializeField]
    public string StartTime;

    [SerializeField]
    public string EndTime;

    /// <summary>
    /// Starts at -1 on a new instance unless data supplies another id.
    /// </summary>
    [SerializeField]
    public int LootTableId = -1;

    [NonSerialized]
    [Hide]
    public TimeSpan TimeRemaining;
}

[Serializable]
public class DailyDungeonSettings
{
    [SerializeField]
    public float[] Distances;

    [SerializeField]
    public int[] Dungeons;

    [SerializeField]
    public int[] Items;

    [SerializeField]
    public string StartTime;

    [SerializeField]
    public string EndTime;

    /// <summary>
    /// The fields from here to the end of the class are skipped by serialization. They start as
    /// false, 0, 0f and a zero TimeSpan, and only code can change them.
    /// </summary>
    [NonSerialized]
    [Hide]
    public bool Active;

    [NonSerialized]
    [Hide]
    public bool Valid;

    [NonSerialized]
    [Hide]
    public float ActiveDistance;

    [NonSerialized]
    [Hide]
    public int ActiveDayIndex;

    [NonSerialized]
    [Hide]
    public int ActiveItemId;

    [NonSerialized]
    [Hide]
    public int ActiveDungeonId;

    [NonSerialized]
    [Hide]
    public TimeSpan TimeRemaining;
}

public class WWWFormRequest
{
    public WWW www;

    /// <summary>
    /// Takes a bool and a string; what each one carries is set by the code that fills this in.
    /// </summary>
    public Action<bool, string> callback;
}
