/*
 * One definition per boost type lives in defs, indexed by the enum's int value and filled by Init,
 * which must run before GetDefString. GetActiveTypes reads the current player's saved boosts,
 * parses each endTime as a round-trip timestamp and returns, once each, every type whose end is
 * later than now.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The boosts (TimedBuffTypes): each one's definition, and which of the current player's boosts
/// (PlayerDef.timedBuffs) have not reached their end time yet.
/// </summary>
public static class TimedBuffManager
{
    static TimedBuff[] defs;

    public static void Init()
    {
        // Sized by the enum's member count, so every TimedBuffTypes value is a valid index; each
        // of the eight gets a definition below.
        defs = new TimedBuff[Enum.GetValues(typeof(TimedBuffTypes)).Length];
        AddDef(TimedBuffTypes.DoubleGold, "Double Gold", "Doubles the gold you collect.", "buff_icon_doubleGold");
        AddDef(TimedBuffTypes.DoubleXP, "Double XP", "Doubles the XP you earn.", "buff_icon_doubleXP");
        AddDef(TimedBuffTypes.Damage, "Damage Boost", "Raises your damage.", "buff_icon_damage");
        AddDef(TimedBuffTypes.Defense, "Defense Boost", "Raises your defense.", "buff_icon_defense");
        AddDef(TimedBuffTypes.MaxHP, "HP Boost", "Raises your max HP.", "buff_icon_maxHP");
        AddDef(TimedBuffTypes.MaxMana, "Mana Boost", "Raises your max mana.", "buff_icon_maxMana");
        AddDef(TimedBuffTypes.Luck, "Luck Boost", "Raises your luck.", "buff_icon_luck");
        AddDef(TimedBuffTypes.PetXP, "Pet XP Boost", "Your pet earns more XP.", "buff_icon_petXP");
    }

    static void AddDef(TimedBuffTypes type, string name, string desc, string icon)
    {
        TimedBuff def = new TimedBuff();
        def.type = type;
        def.name = name;
        def.desc = desc;
        def.icon = icon;
        // Every boost's definition lasts 24 hours.
        def.hours = 24;
        defs[(int)type] = def;
    }

    public static string GetDefString(TimedBuffTypes type, TimedBuff.DefValues value)
    {
        TimedBuff def = defs[(int)type];
        switch (value)
        {
            case TimedBuff.DefValues.name: return def.name;
            case TimedBuff.DefValues.desc: return def.desc;
            case TimedBuff.DefValues.hours: return def.hours.ToString();
            // The default case covers icon and any other value.
            default: return def.icon;
        }
    }

    /// <summary>
    /// The types of the current player's boosts whose end time is still ahead.
    /// </summary>
    public static List<TimedBuffTypes> GetActiveTypes()
    {
        List<TimedBuffTypes> active = new List<TimedBuffTypes>();
        List<TimedBuff> buffs = Game.PlayerM.CurPlayer.timedBuffs;
        for (int i = 0; i < buffs.Count; i++)
        {
            // RoundtripKind keeps the kind written in the string, so a UTC timestamp stays UTC for
            // the comparison with DateTime.UtcNow.
            DateTime end = DateTime.Parse(buffs[i].endTime, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            // Several unexpired boosts of one type add it only once; expired entries are skipped
            // but left in the player's list.
            if (end > DateTime.UtcNow && !active.Contains(buffs[i].type))
                active.Add(buffs[i].type);
        }
        return active;
    }
}
