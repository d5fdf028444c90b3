/*
 * Rune logic as static helpers over the current player's saved lists, read through Player on each
 * access so they follow whichever player is current. Init must run before GenerateRune, which
 * draws a rarity, a level and distinct attributes from the pool. AddRuneToPlayerInventory stacks a
 * new rune onto an equal one, and EquipRuneToSlot copies one rune off a stack into a slot and then
 * saves.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The current player's runes: the inventory (equal runes stack), the four equip slots and their
/// status (-1 locked; a slot opens at a player level). A rune is found as loot, at a level, with one
/// (common) or two (epic) attributes whose values grow with the level.
/// </summary>
public static class RuneManager
{
    public const int kEquipSlotCount = 4;
    /// <summary>
    /// A percentage compared with Random.Range(0, 100), which returns 0-99, so draws 0-19 give
    /// epic: 20 of 100.
    /// </summary>
    public const int kEpicChance = 20;

    /// <summary>
    /// The index matches the equip slot; for example, slot 2 needs player level 25.
    /// </summary>
    static readonly int[] kSlotUnlockLevels = new int[] { 1, 10, 25, 50 };

    /// <summary>
    /// Parallel arrays: attribValuePerLevel[i] is the per-level value of attribPool[i]. Both stay
    /// null until Init runs.
    /// </summary>
    static E.Attribs[] attribPool;
    static float[] attribValuePerLevel;

    public static void Init()
    {
        attribPool = new E.Attribs[] { E.Attribs.MaxHP, E.Attribs.MaxMana, E.Attribs.Damage, E.Attribs.Luck, E.Attribs.CritDamage, E.Attribs.BlockDamage };
        attribValuePerLevel = new float[] { 25f, 25f, 5f, 5f, 10f, 2f };
    }

    static PlayerDef Player { get { return Game.PlayerM.CurPlayer; } }

    public static List<RuneDef> InvSlots { get { return Player.runeInventory; } }

    public static List<RuneDef> EquipSlots
    {
        get
        {
            // Pads a short saved list with null (empty) slots so that slots 0-3 can be indexed; a
            // longer list is never trimmed.
            while (Player.runesEquipped.Count < kEquipSlotCount)
                Player.runesEquipped.Add(null);
            return Player.runesEquipped;
        }
    }

    public static int[] EquipUnlockStatus { get { return Player.runeSlotStatus; } }

    /// <summary>
    /// Gives status to every slot whose unlock level the player has reached.
    /// </summary>
    public static void SetUnlockedRuneSlotStatus(int status)
    {
        for (int i = 0; i < kEquipSlotCount; i++)
        {
            // Only reached slots are set, and the others keep their status; at player level 12,
            // slots 0 and 1 are set.
            if (Player.level >= kSlotUnlockLevels[i])
                EquipUnlockStatus[i] = status;
        }
    }

    public static string GetHowToUnlock(int slot)
    {
        return "Reach level " + kSlotUnlockLevels[slot] + " to unlock this slot.";
    }

    /// <summary>
    /// A new rune of rarity (Any: epic at kEpicChance percent).
    /// </summary>
    public static RuneDef GenerateRune(RuneRarity rarity = RuneRarity.Any)
    {
        if (rarity == RuneRarity.Any)
            rarity = Random.Range(0, 100) < kEpicChance ? RuneRarity.Epic : RuneRarity.Common;

        RuneDef rune = new RuneDef();
        rune.rarity = rarity;
        // Integer Random.Range excludes its maximum, so epic levels are 3-5 and common levels are
        // 1-3.
        rune.level = rarity == RuneRarity.Epic ? Random.Range(3, 6) : Random.Range(1, 4);
        int count = rarity == RuneRarity.Epic ? 2 : 1;
        // A pick already on the rune is drawn again until count distinct attributes are set.
        // Values scale with level: an epic level-4 Damage rune gets 5 × 4 = 20.
        while (rune.attribsApplied.Count < count)
        {
            int pick = Random.Range(0, attribPool.Length);
            if (rune.attribsApplied.Contains(attribPool[pick]))
                continue;
            rune.attribsApplied.Add(attribPool[pick]);
            rune.attribValues.Add(attribValuePerLevel[pick] * rune.level);
        }
        return rune;
    }

    public static void AddRuneToPlayerInventory(RuneRarity rarity)
    {
        RuneDef rune = GenerateRune(rarity);
        for (int i = 0; i < InvSlots.Count; i++)
        {
            // Stacks only onto a rune equal in rarity, level and attributes; the newly generated
            // RuneDef is then dropped.
            if (IsSameRune(InvSlots[i], rune))
            {
                InvSlots[i].stackAmount++;
                return;
            }
        }
        InvSlots.Add(rune);
    }

    static bool IsSameRune(RuneDef a, RuneDef b)
    {
        if (a.rarity != b.rarity || a.level != b.level || a.attribsApplied.Count != b.attribsApplied.Count)
            return false;
        for (int i = 0; i < a.attribsApplied.Count; i++)
        {
            // Order matters: the same two attributes drawn in the reverse order count as different
            // runes.
            if (a.attribsApplied[i] != b.attribsApplied[i] || a.attribValues[i] != b.attribValues[i])
                return false;
        }
        return true;
    }

    public static RuneDef GetRuneDefFromInv(int index)
    {
        // An out-of-range index gives null, which EquipRuneToSlot and RemoveFromInv treat as
        // nothing to do.
        return index >= 0 && index < InvSlots.Count ? InvSlots[index] : null;
    }

    public static RuneDef GetRuneDefFromEquipped(int slot)
    {
        // Unlike the inventory getter, this has no range check, so slot must be 0-3.
        return EquipSlots[slot];
    }

    /// <summary>
    /// Wears one rune of the inventory stack at invIndex in an open slot; the rune worn there
    /// before is destroyed.
    /// </summary>
    public static void EquipRuneToSlot(int slot, int invIndex)
    {
        RuneDef rune = GetRuneDefFromInv(invIndex);
        // A status of -1 marks a locked slot; any other status accepts the rune.
        if (rune == null || EquipUnlockStatus[slot] == -1)
            return;

        // The worn rune is a fresh copy with stackAmount 1, so decrementing the inventory stack
        // below leaves it untouched.
        RuneDef worn = new RuneDef();
        worn.rarity = rune.rarity;
        worn.level = rune.level;
        worn.attribsApplied.AddRange(rune.attribsApplied);
        worn.attribValues.AddRange(rune.attribValues);
        EquipSlots[slot] = worn;
        RemoveFromInv(invIndex);
        SaveDataManager.SavePlayerData(false);
    }

    /// <summary>
    /// Takes one rune off the inventory stack at index.
    /// </summary>
    public static void RemoveFromInv(int index)
    {
        RuneDef rune = GetRuneDefFromInv(index);
        if (rune == null)
            return;
        // With stackAmount 3, the stack becomes 2 and the entry stays; at 1 the entry is removed
        // and later indices shift down by one.
        if (rune.stackAmount > 1)
            rune.stackAmount--;
        else
            InvSlots.RemoveAt(index);
    }

    public static int GetLevel(RuneDef rune)
    {
        // A null rune, such as an empty slot, gives level 0.
        return rune == null ? 0 : rune.level;
    }

    public static string GetRuneSprite(RuneDef rune)
    {
        // Built from the lower-case rarity and the enum number of the first attribute, so an epic
        // rune's second attribute does not affect the sprite.
        return "rune_" + rune.rarity.ToString().ToLower() + "_" + (int)rune.attribsApplied[0];
    }

    public static Color GetRuneColor(RuneDef rune)
    {
        // A null rune counts as non-epic and gets yellow.
        return rune != null && rune.rarity == RuneRarity.Epic ? Colors.UIPurple : Colors.UIYellow;
    }

    public static Color GetFrameColor(RuneDef rune)
    {
        // The frame always uses the same colour as the rune.
        return GetRuneColor(rune);
    }

    public static Color GetTextColor(RuneDef rune)
    {
        // Non-epic runes and null get white text.
        return rune != null && rune.rarity == RuneRarity.Epic ? Colors.UIPurple : Color.white;
    }

    public static string GetFinalName(RuneDef rune)
    {
        // Names only the first attribute.
        return rune.rarity + " Rune of " + GameDetails.GetAttribText(rune.attribsApplied[0]);
    }

    public static string GetDesc(RuneDef rune)
    {
        return "A level " + rune.level + " " + rune.rarity.ToString().ToLower() + " rune. Its bonus counts while it is equipped.";
    }

    public static string GetFinalAttribString(E.Attribs attrib, RuneDef rune)
    {
        // The value is found by the attribute's position in attribsApplied, so attrib must be one
        // that the rune has.
        return "+" + rune.attribValues[rune.attribsApplied.IndexOf(attrib)] + " " + GameDetails.GetAttribText(attrib);
    }
}
