/// <summary>
/// Builds a fixed table of twenty legend bonus definitions, each pairing a display label with
/// parallel arrays of attribute kinds and amounts. Initialize must run before BonusDefs is read,
/// because the field stays null until then, and each call replaces the whole array with newly built
/// entries. In every definition, values[i] is the amount for attribs[i], and both arrays have the
/// same length.
/// </summary>
public static class LegendBonusData
{
	/// <summary>
	/// Indexed 0 to 19 and every slot is filled by Initialize, so an index outside that range
	/// throws IndexOutOfRangeException instead of yielding null.
	/// </summary>
	public static LegendBonusDef[] BonusDefs;

	public static void Initialize()
	{
		// The size must equal the highest index written below plus one; adding a definition at
		// index 20 without growing this count makes that assignment throw.
		BonusDefs = new LegendBonusDef[20];
		BonusDefs[0] = new LegendBonusDef("HP +50, MP +50, Dmg +15");
		// Amounts are stored as written and never derived from the label text. Some are fractions,
		// such as 0.05 for a 5% label, and some are whole units, such as 50 for HP, so the scale
		// of each amount depends on its attribute.
		BonusDefs[0].values = new float[3]
		{
			50f,
			50f,
			15f
		};
		BonusDefs[0].attribs = new E.Attribs[3]
		{
			E.Attribs.MaxHP,
			E.Attribs.MaxMana,
			E.Attribs.Damage
		};
		BonusDefs[1] = new LegendBonusDef("Player XP +5%, Charge Time -5%");
		// A negative amount lowers its attribute: ChargeTime gets -0.05 and PlayerXPRate gets
		// +0.05, in the same order as attribs.
		BonusDefs[1].values = new float[2] { 0.05f, -0.05f };
		BonusDefs[1].attribs = new E.Attribs[2]
		{
			E.Attribs.PlayerXPRate,
			E.Attribs.ChargeTime
		};
		BonusDefs[2] = new LegendBonusDef("Def +5%, Block Dmg +5");
		BonusDefs[2].values = new float[2] { 0.05f, 5f };
		BonusDefs[2].attribs = new E.Attribs[2]
		{
			E.Attribs.Defense,
			E.Attribs.BlockDamage
		};
		BonusDefs[3] = new LegendBonusDef("Revive Chance +5, Revive HP +100");
		BonusDefs[3].values = new float[2] { 5f, 100f };
		BonusDefs[3].attribs = new E.Attribs[2]
		{
			E.Attribs.ReviveChance,
			E.Attribs.ReviveStamina
		};
		BonusDefs[4] = new LegendBonusDef("Player XP +5%");
		BonusDefs[4].values = new float[1] { 0.05f };
		// PlayerXPRate also appears in entries 1, 9 and 15; the table keeps each as a separate
		// definition, and nothing here decides how overlapping ones combine.
		BonusDefs[4].attribs = new E.Attribs[1] { E.Attribs.PlayerXPRate };
		BonusDefs[5] = new LegendBonusDef("Accel +5%, Charge Size +5%");
		BonusDefs[5].values = new float[2] { 5f, 0.05f };
		BonusDefs[5].attribs = new E.Attribs[2]
		{
			E.Attribs.MoveSpeedAccel,
			E.Attribs.ChargeSize
		};
		BonusDefs[6] = new LegendBonusDef("Pet XP +5%, Pet Rate +5%");
		BonusDefs[6].values = new float[2] { 0.05f, 0.05f };
		BonusDefs[6].attribs = new E.Attribs[2]
		{
			E.Attribs.PetXP,
			E.Attribs.PetActionRate
		};
		BonusDefs[7] = new LegendBonusDef("Crit Chance +5%, Crit Dmg +50");
		BonusDefs[7].values = new float[2] { 0.05f, 0.5f };
		BonusDefs[7].attribs = new E.Attribs[2]
		{
			E.Attribs.CritChance,
			E.Attribs.CritDamage
		};
		BonusDefs[8] = new LegendBonusDef("Bomb Dmg +50, Mega Bomb Chance +5%");
		BonusDefs[8].values = new float[2] { 0.5f, 5f };
		BonusDefs[8].attribs = new E.Attribs[2]
		{
			E.Attribs.BombDamage,
			E.Attribs.MegaBombChance
		};
		BonusDefs[9] = new LegendBonusDef("Player XP +15%");
		BonusDefs[9].values = new float[1] { 0.15f };
		BonusDefs[9].attribs = new E.Attribs[1] { E.Attribs.PlayerXPRate };
		BonusDefs[10] = new LegendBonusDef("Auto Fireball +5%, Fire Damage +5%");
		BonusDefs[10].values = new float[2] { 0.05f, 0.05f };
		BonusDefs[10].attribs = new E.Attribs[2]
		{
			E.Attribs.AutoHitFireball,
			E.Attribs.FireDamage
		};
		BonusDefs[11] = new LegendBonusDef("Item Limit +10, Item Dupe +10%");
		BonusDefs[11].values = new float[2] { 10f, 0.1f };
		BonusDefs[11].attribs = new E.Attribs[2]
		{
			E.Attribs.MaxUseItems,
			E.Attribs.ItemDupeChance
		};
		BonusDefs[12] = new LegendBonusDef("Magic Missiles +3, Free Cast +5%");
		BonusDefs[12].values = new float[2] { 3f, 0.05f };
		BonusDefs[12].attribs = new E.Attribs[2]
		{
			E.Attribs.MissileCount,
			E.Attribs.FreeCast
		};
		BonusDefs[13] = new LegendBonusDef("Super Range +10%, Knockback +5%");
		BonusDefs[13].values = new float[2] { 0.1f, 0.05f };
		BonusDefs[13].attribs = new E.Attribs[2]
		{
			E.Attribs.SuperRangeChance,
			E.Attribs.KnockbackForceHack
		};
		BonusDefs[14] = new LegendBonusDef("Revive Chance +15%");
		BonusDefs[14].values = new float[1] { 0.15f };
		BonusDefs[14].attribs = new E.Attribs[1] { E.Attribs.ReviveChance };
		BonusDefs[15] = new LegendBonusDef("Player XP +5%, Pet XP +10%");
		BonusDefs[15].values = new float[2] { 0.05f, 0.1f };
		BonusDefs[15].attribs = new E.Attribs[2]
		{
			E.Attribs.PlayerXPRate,
			E.Attribs.PetXP
		};
		BonusDefs[16] = new LegendBonusDef("HP +175, MP +75");
		BonusDefs[16].values = new float[2] { 175f, 75f };
		BonusDefs[16].attribs = new E.Attribs[2]
		{
			E.Attribs.MaxHP,
			E.Attribs.MaxMana
		};
		BonusDefs[17] = new LegendBonusDef("Boss Loot +5%, DMG vs. Bosses +10%");
		BonusDefs[17].values = new float[2] { 0.05f, 0.1f };
		BonusDefs[17].attribs = new E.Attribs[2]
		{
			E.Attribs.BossBonusLoot,
			E.Attribs.VsBosses
		};
		BonusDefs[18] = new LegendBonusDef("Luck +25, Instant KO +5%");
		BonusDefs[18].values = new float[2] { 25f, 0.05f };
		BonusDefs[18].attribs = new E.Attribs[2]
		{
			E.Attribs.Luck,
			E.Attribs.InstantKillChance
		};
		// As in entry 3, ReviveChance and ReviveStamina come as a pair, each amount sitting in the
		// slot that matches its attribute.
		BonusDefs[19] = new LegendBonusDef("Revive Chance +10%, Revive HP +75");
		BonusDefs[19].values = new float[2] { 0.1f, 75f };
		BonusDefs[19].attribs = new E.Attribs[2]
		{
			E.Attribs.ReviveChance,
			E.Attribs.ReviveStamina
		};
	}
}
