/*
 * Keeps a static table of chest definitions, one slot per tier, which Init fills and GetDefOfTier,
 * GetDefString and SpawnLootChest read, so Init must run first. AddDef appends Ending's
 * opening-time text to each description. SpawnLootChest copies a slot into a new chest with a UTC
 * end time and adds it to the current player's chests.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;

/// <summary>
/// Unity calls FixedUpdate on the fixed physics step; it is empty, so this component only holds the
/// unlockAnimGroup reference. The static part keeps the chest of each tier and the player's chests.
/// </summary>
public class LootChestManager : MonoBehaviour
{


    public Transform unlockAnimGroup;
    

	public void FixedUpdate()
    {

    }

    static LootChest[] defs;

    /// <summary>
    /// Builds the chest of each tier.
    /// </summary>
    public static void Init()
    {
        // AddDef writes at (int)tier, so every tier value must be below this member count.
        defs = new LootChest[Enum.GetValues(typeof(LootChestTier)).Length];
        AddDef(LootChestTier.LootChestTier1, "Wooden Chest", "A wooden chest with potions and a rune or two.", "lootchest_icon_1_1", 1, 2, 1, 10);
        AddDef(LootChestTier.LootChestTier2, "Silver Chest", "A silver chest with potions, runes and more.", "lootchest_icon_2_1", 2, 3, 4, 25);
        AddDef(LootChestTier.LootChestTier3, "Golden Chest", "A golden chest full of rare potions and epic runes.", "lootchest_icon_3_1", 3, 5, 8, 50);
        // Sacks get zero hours and cost, so Ending adds nothing and their end time is the spawn
        // time.
        AddDef(LootChestTier.LootSackTier1, "Small Loot Sack", "A small sack of potions.", "lootsack_icon_1", 1, 2, 0, 0);
        AddDef(LootChestTier.LootSackTier2, "Loot Sack", "A sack of potions and runes.", "lootsack_icon_2", 2, 3, 0, 0);
        AddDef(LootChestTier.LootSackTier3, "Big Loot Sack", "A big sack of potions and epic runes.", "lootsack_icon_3", 3, 5, 0, 0);
    }

    static void AddDef(LootChestTier tier, string name, string descMinusEnding, string icon, int rollsMin, int rollsMax, int hours, int cost)
    {
        LootChest def = new LootChest();
        def.tier = tier;
        def.name = name;
        def.desc = descMinusEnding + Ending(hours);
        def.icon = icon;
        def.rollsMin = rollsMin;
        def.rollsMax = rollsMax;
        def.hoursUnilOpenable = hours;
        def.costAtMaxHours = cost;
        defs[(int)tier] = def;
    }

    static string Ending(int hours)
    {
        // Hours 1 gives " It opens 1 hour after you find it.", and hours 8 gives the plural form;
        // zero or less gives no ending.
        return hours > 0 ? " It opens " + hours + (hours == 1 ? " hour" : " hours") + " after you find it." : string.Empty;
    }

    public static LootChest GetDefOfTier(LootChestTier tier)
    {
        return defs[(int)tier];
    }

    public static string GetDefString(LootChestTier tier, LootChest.DefValues value)
    {
        LootChest def = defs[(int)tier];
        switch (value)
        {
            case LootChest.DefValues.name: return def.name;
            case LootChest.DefValues.desc: return def.desc;
            // Relies on desc ending with Ending(hoursUnilOpenable) as AddDef built it; for Silver
            // Chest it cuts " It opens 4 hours after you find it." and returns the text AddDef
            // received.
            case LootChest.DefValues.descMinusEnding: return def.desc.Substring(0, def.desc.Length - Ending(def.hoursUnilOpenable).Length);
            case LootChest.DefValues.rollsMin: return def.rollsMin.ToString();
            case LootChest.DefValues.rollsMax: return def.rollsMax.ToString();
            case LootChest.DefValues.hoursUnilOpenable: return def.hoursUnilOpenable.ToString();
            case LootChest.DefValues.costAtMaxHours: return def.costAtMaxHours.ToString();
            // Golden Chest gives "3-5".
            case LootChest.DefValues.RollAmount: return def.rollsMin + "-" + def.rollsMax;
            default: return def.icon;
        }
    }

    /// <summary>
    /// Gives the current player a chest of tier, openable after its tier's hours.
    /// </summary>
    public static void SpawnLootChest(Transform at, LootChestTier tier)
    {
        LootChest def = defs[(int)tier];
        LootChest chest = new LootChest();
        chest.tier = tier;
        // The "o" round-trip format in invariant culture stores the UTC instant as text without
        // losing precision.
        chest.endTime = DateTime.UtcNow.AddHours(def.hoursUnilOpenable).ToString("o", CultureInfo.InvariantCulture);
        chest.name = def.name;
        chest.desc = def.desc;
        chest.icon = def.icon;
        chest.rollsMin = def.rollsMin;
        chest.rollsMax = def.rollsMax;
        chest.hoursUnilOpenable = def.hoursUnilOpenable;
        chest.costAtMaxHours = def.costAtMaxHours;
        // Each call adds a fresh copy, so the shared definition in defs never enters the player's
        // list.
        Game.PlayerM.CurPlayer.lootChests.Add(chest);
    }

}
