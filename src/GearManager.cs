/*
 * Holds the gear catalogue and changes the current player's gear. The constructor builds the
 * catalogue once: it works out each tiered piece's name, price and bonuses from its id using the
 * parallel tables, then sets the holiday and legendary pieces by hand. Def stores a piece and
 * Stats fills in its bonuses. Buying a piece sets PlayerDef.ownedGear and saves, and only then
 * will EquipGear accept it. Legendary levels live in PlayerDef.legendaryGearLevels and scale that
 * piece's bonuses.
 */
using UnityEngine;

/// <summary>
/// The gear: the catalogue (by id), owning it (PlayerDef.ownedGear), wearing it (PlayerDef.curGear,
/// one slot per gear type, 3 and 4 for accessories) and the legendary gear's levels. Ids 0-135 are
/// seventeen tiers of eight pieces, 136-141 the holiday gear, 142 the legendary item.
/// </summary>
public class GearManager
{
    /// <summary>
    /// Indexed by gear id. The constructor fills every index from 0 to 142, so the array's length
    /// is the bound GetGearByID checks.
    /// </summary>
    public GearDef[] gearData = new GearDef[143];

    static readonly string[] tiers = { "Wooden", "Bronze", "Iron", "Steel", "Silver", "Golden", "Crystal", "Shadow", "Dragon",
        "Holy", "Demon", "Mythril", "Rune", "Ancient", "Celestial", "Eternal", "Void" };
    /// <summary>
    /// kinds, kindTypes and kindSpecials are parallel: index k gives one kind's name, gear type and
    /// special attribute.
    /// </summary>
    static readonly string[] kinds = { "Sword", "Axe", "Dagger", "Hammer", "Staff", "Wand", "Armor", "Ring" };
    static readonly E.GearTypes[] kindTypes = { E.GearTypes.Weapon, E.GearTypes.Weapon, E.GearTypes.Weapon, E.GearTypes.Weapon,
        E.GearTypes.Magic, E.GearTypes.Magic, E.GearTypes.Armor, E.GearTypes.Accessory };
    static readonly E.Attribs[] kindSpecials = { E.Attribs.SwordBonusDamage, E.Attribs.CritBonusAxe, E.Attribs.CritChanceDagger, E.Attribs.CritBonusAxe,
        E.Attribs.StaffBonusDamage, E.Attribs.FireDamage, E.Attribs.MaxHP, E.Attribs.Luck };

    public GearManager()
    {
        for (int id = 0; id < 136; id++)
        {
            // There are eight kinds per tier. For example, id 45 is tier 5 (Golden) and kind 5
            // (Wand), with a gold price of 100 × 6 × 6 = 3600.
            int tier = id / kinds.Length, kind = id % kinds.Length;
            GearDef gear = Def(id, tiers[tier] + " " + kinds[kind], kindTypes[kind], 100 * (tier + 1) * (tier + 1), 0);
            if (tier >= 12)
            {
                // Tiers 12 and up are priced in costType 1 instead, which BoughtGear treats as
                // Epic currency: 25 × (tier − 10), so 50 for Rune up to 150 for Void.
                gear.cost = 25 * (tier - 10);
                gear.costType = 1;
            }
            float power = tier + 1;
            // Bonuses scale with power = tier + 1. Daggers deal 0.6 × damage and lower AtkRate by
            // 0.1. Hammers deal 1.4 × damage and raise it by 0.1. Staffs and wands get 1 range.
            // For example, a tier-0 hammer has Damage 5 × 1 × 1.4 = 7.
            if (gear.gearType == E.GearTypes.Armor)
                Stats(gear, E.Attribs.Defense, 0.02f * power, E.Attribs.MaxHP, 10f * power, E.Attribs.MoveSpeedMax, 0f);
            else if (gear.gearType == E.GearTypes.Accessory)
                Stats(gear, E.Attribs.Luck, power);
            else
                Stats(gear, E.Attribs.Damage, 5f * power * (kind == 2 ? 0.6f : kind == 3 ? 1.4f : 1f), E.Attribs.AtkRate, kind == 2 ? -0.1f : kind == 3 ? 0.1f : 0f, E.Attribs.Range, kind >= 4 ? 1f : 0f);
            gear.specialAttribs[0] = kindSpecials[kind];
            // The special's 0.01 × power is only a fallback. Armor's MaxHP and the ring's Luck
            // already hold their stat values, so those values are kept.
            if (!gear.attribsD.ContainsKey(kindSpecials[kind]))
                gear.attribsD[kindSpecials[kind]] = new GearAttrib(0.01f * power);
            gear.desc = "A " + kinds[kind].ToLower() + " of the " + tiers[tier].ToLower() + " tier.";
        }

        Stats(Def(136, "Candy Cane Charm", E.GearTypes.Accessory, 50, 1), E.Attribs.Luck, 10f, E.Attribs.ItemDupeChance, 5f);
        Stats(Def(137, "Jingle Bell", E.GearTypes.Accessory, 50, 1), E.Attribs.PetXP, 0.1f, E.Attribs.PlayerXPRate, 0.1f);
        Stats(Def(138, "Peppermint Sword", E.GearTypes.Weapon, 100, 1), E.Attribs.Damage, 60f, E.Attribs.AtkRate, 0f, E.Attribs.Range, 0f, E.Attribs.IceDamage, 0.1f);
        Stats(Def(139, "Frosty Staff", E.GearTypes.Magic, 100, 1), E.Attribs.Damage, 50f, E.Attribs.AtkRate, 0f, E.Attribs.Range, 1f, E.Attribs.IceDamage, 0.2f);
        Stats(Def(140, "Snowman Suit", E.GearTypes.Armor, 125, 1), E.Attribs.Defense, 0.25f, E.Attribs.MaxHP, 150f, E.Attribs.MoveSpeedMax, 0f);
        Stats(Def(141, "Gingerbread Armor", E.GearTypes.Armor, 125, 1), E.Attribs.Defense, 0.2f, E.Attribs.MaxHP, 200f, E.Attribs.MoveSpeedMax, 0.1f);
        // These lines replace the default arrays outright. The pieces at 138 and 139 only change
        // the first entry of their own arrays, and each GearDef creates its own array.
        gearData[136].specialAttribs = new E.Attribs[] { E.Attribs.Luck, E.Attribs.ItemDupeChance, E.Attribs.None };
        gearData[137].specialAttribs = new E.Attribs[] { E.Attribs.PetXP, E.Attribs.PlayerXPRate, E.Attribs.None };
        gearData[138].specialAttribs[0] = gearData[139].specialAttribs[0] = E.Attribs.IceDamage;
        for (int id = 136; id < 142; id++)
            gearData[id].desc = "A holiday treat for heroes.";
        // Costs 0 in costType 1. The bonuses below are full values, which
        // GetLegendaryGearAttribValue scales by level.
        GearDef legendary = Def(142, "Winter's Edge", E.GearTypes.Weapon, 0, 1);
        legendary.legendaryLevelCount = 10;
        legendary.desc = "A legendary blade of ice, pieced together from holiday gifts.";
        legendary.nextText = "More damage and frost.";
        Stats(legendary, E.Attribs.Damage, 200f, E.Attribs.AtkRate, -0.1f, E.Attribs.Range, 0.5f, E.Attribs.IceDamage, 0.5f, E.Attribs.CritChance, 0.1f);
        legendary.specialAttribs = new E.Attribs[] { E.Attribs.IceDamage, E.Attribs.CritChance, E.Attribs.Mystery };
    }

    GearDef Def(int id, string name, E.GearTypes type, int cost, int costType)
    {
        // Overwrites any piece already stored at id. desc and nextText start empty rather than
        // null.
        gearData[id] = new GearDef { id = id, name = name, gearType = type, cost = cost, costType = costType, desc = string.Empty, nextText = string.Empty };
        return gearData[id];
    }

    static GearDef Stats(GearDef gear, params object[] attribValues)
    {
        // Arguments alternate attribute, value, and a later pair for the same attribute wins. Each
        // value must be a boxed float, hence the f suffixes: unboxing an int throws
        // InvalidCastException, and an odd count reads past the end of the array.
        for (int i = 0; i < attribValues.Length; i += 2)
            gear.attribsD[(E.Attribs)attribValues[i]] = new GearAttrib((float)attribValues[i + 1]);
        return gear;
    }

    public GearDef GetGearByID(int id)
    {
        // Returns null for ids outside the array instead of throwing.
        return id >= 0 && id < gearData.Length ? gearData[id] : null;
    }

    public bool OwnsGear(int id)
    {
        return Game.PlayerM.CurPlayer.ownedGear[id];
    }

    public bool IsGearEquipped(GearDef gear)
    {
        GearDef[] worn = Game.PlayerM.CurPlayer.curGear;
        int slot = (int)gear.gearType;
        // An accessory counts as worn in either its type's slot or the second accessory slot, 4.
        return (worn[slot] != null && worn[slot].id == gear.id) || (gear.gearType == E.GearTypes.Accessory && worn[4] != null && worn[4].id == gear.id);
    }

    /// <summary>
    /// Wears owned gear in its type's slot; an accessory takes the second accessory slot when the
    /// first is taken.
    /// </summary>
    public void EquipGear(GearDef gear)
    {
        // Null, unowned or already-worn gear is ignored, and nothing is saved.
        if (gear == null || !OwnsGear(gear.id) || IsGearEquipped(gear))
            return;
        GearDef[] worn = Game.PlayerM.CurPlayer.curGear;
        int slot = (int)gear.gearType;
        // The second slot is used only when the first is full and the second is empty. With both
        // full, the new piece replaces the one in the type's own slot.
        if (gear.gearType == E.GearTypes.Accessory && worn[slot] != null && worn[4] == null)
            slot = 4;
        worn[slot] = gear;
        SaveDataManager.SavePlayerData();
    }

    /// <summary>
    /// The player owns the gear from now on; a purchase pays its price first. Legendary gear starts
    /// at level 1.
    /// </summary>
    public void BoughtGear(GearDef gear, bool purchased = false)
    {
        if (gear == null || OwnsGear(gear.id))
            return;
        if (purchased)
        {
            E.Currency currency = gear.costType == 1 ? E.Currency.Epic : E.Currency.Gold;
            // If the player has too little currency the call ends: nothing is charged, granted or
            // saved.
            if (!Game.PlayerM.HasCurrency(currency, gear.cost))
                return;
            Game.PlayerM.DecreaseCurrency(currency, gear.cost);
            Game.AchievementM.UpdateProgress(Sloot.ACHIEVEMENT_TYPE_PURCHASE, 1f);
        }
        Game.PlayerM.CurPlayer.ownedGear[gear.id] = true;
        if (gear.legendaryLevelCount > 0)
            Game.PlayerM.CurPlayer.legendaryGearLevels[gear.id] = Mathf.Max(1, Game.PlayerM.CurPlayer.legendaryGearLevels[gear.id]);
        SaveDataManager.SavePlayerData();
    }

    /// <summary>
    /// A legendary bonus grows to its full value at level 10: a tenth per level.
    /// </summary>
    public static float GetLegendaryGearAttribValue(E.Attribs attrib, GearDef gear)
    {
        GearAttrib value;
        gear.attribsD.TryGetValue(attrib, out value);
        // A missing attribute gives the default GearAttrib, so the result is 0. The divisor is
        // fixed at 10: for example, Damage 200 at level 3 gives 200 / 10 × 3 = 60.
        return value.Value / 10f * Game.PlayerM.CurPlayer.legendaryGearLevels[gear.id];
    }

    /// <summary>
    /// Grants the legendary gear, or raises its level by one up to its level count.
    /// </summary>
    public static void UpgradeLegendaryGear(int id)
    {
        PlayerDef player = Game.PlayerM.CurPlayer;
        GearDef gear = Game.GearM.GetGearByID(id);
        player.ownedGear[id] = true;
        // The level is capped at the piece's level count, or at 1 if that is lower. So the blade's
        // level stays at 10 once it gets there, a piece with no levels stays at 1, and a first
        // call moves the level from 0 to 1.
        player.legendaryGearLevels[id] = Mathf.Min(player.legendaryGearLevels[id] + 1, Mathf.Max(1, gear.legendaryLevelCount));
        SaveDataManager.SavePlayerData(false);
    }
}
