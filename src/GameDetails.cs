using System;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Build-wide settings and display tables.
/// </summary>
public static class GameDetails
{
    /// <summary>
    /// Debug build: shows the cheats popup, frame stepper and map data checks, and hides update
    /// prompts. Off unless a test sets it.
    /// </summary>
    public static bool isDebug = false;

    /// <summary>
    /// This build's version, compared with the server's LatestVersion as a System.Version.
    /// </summary>
    public const string CurrentVersion = "1.0.0";

    /// <summary>
    /// Kills roll the XML loot tables (Game.LoadUpLootTables).
    /// </summary>
    public static bool UsingLootDrops = true;

    /// <summary>
    /// Player level that unlocks the legend key item (19): the top level the level achievements
    /// name.
    /// </summary>
    public static int legendMinLevel = 100;

    /// <summary>
    /// Interstitials are shown only from this player level on, past the first few levels.
    /// </summary>
    public static int adPlayerLevelThreshold = 5;

    /// <summary>
    /// Pet XP earned per metre run: 500 m gives 50 XP.
    /// </summary>
    public static float petXPDistanceModifier = 0.1f;

    /// <summary>
    /// Map node ids along the story path, in the order they unlock (MapNodeData requiredNodes):
    /// the house, each world's stages, and the camp that opens the next world.
    /// </summary>
    public static int[] mapNodePath = new int[] {
        1, 2, 3, 4, 5, 6, 54,
        7, 8, 9, 10, 11, 12, 55,
        13, 14, 15, 16, 17, 18, 19, 56,
        20, 21, 22, 23, 24, 25, 26, 27, 57,
        28, 29, 30, 31, 32, 33, 34, 35, 58,
        36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 67 };

    /// <summary>
    /// NGUI colour codes indexed by E.UIColors; 0 means keep the widget's own colour.
    /// 1 green, 2 red, 3 gold (names and highlights), 4 blue, 5 purple (epic).
    /// </summary>
    public static string[] UIColors = new string[] { "FFFFFF", "4CFF4C", "FF5454", "FFC407", "14A7FF", "C25BFF" };

    /// <summary>
    /// Display name of each attribute, indexed by (int)E.Attribs (its members count up from 0):
    /// the member name split into words, so MaxHP reads "Max HP" and SwordBonusDamage "Sword
    /// Bonus Damage".
    /// </summary>
    public static string[] attribBonusText = Array.ConvertAll(Enum.GetNames(typeof(E.Attribs)),
        name => Regex.Replace(name, "(?<=[a-z])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " "));

    public static string GetAttribText(E.Attribs attrib)
    {
        return attribBonusText[(int)attrib];
    }

    public static Color GetColor(E.Colors color)
    {
        switch (color)
        {
            case E.Colors.Red: return new Color(0.9f, 0.15f, 0.15f);
            case E.Colors.DamageRed: return new Color(1f, 0.33f, 0.33f);
            case E.Colors.HealGreen: return new Color(0.3f, 1f, 0.3f);
            case E.Colors.Green: return new Color(0.2f, 0.7f, 0.2f);
            case E.Colors.CautionYellow: return new Color(1f, 0.8f, 0f);
            case E.Colors.DarkPurple: return new Color(0.4f, 0.1f, 0.55f);
            case E.Colors.ManaBlue: return new Color(0.2f, 0.45f, 1f);
            case E.Colors.Pink: return new Color(1f, 0.45f, 0.7f);
            case E.Colors.Brown: return new Color(0.45f, 0.3f, 0.15f);
            case E.Colors.Grey: return new Color(0.5f, 0.5f, 0.5f);
            default: return Color.white;
        }
    }

    /// <summary>
    /// UI scale for the portrait screen: 1 at 9:16 or wider, smaller on narrower screens so the
    /// layout still fits the width (9:19.5 gives about 0.82).
    /// </summary>
    public static float GetAutoScale()
    {
        return Mathf.Min(1f, ((float)Screen.width / Screen.height) / (9f / 16f));
    }

    /// <summary>
    /// Store page of this app (by its application identifier) for the running platform.
    /// </summary>
    public static string GetAppStoreLink()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            return "itms-apps://itunes.apple.com/app/" + Application.identifier;
        return "market://details?id=" + Application.identifier;
    }
}
