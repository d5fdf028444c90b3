/// <summary>
/// Builds a fixed table of 25 perk definitions in its constructor and exposes them through the
/// public data array, where each entry's position equals the id passed as the first PerkDef
/// argument. Entries come in five groups of five, marked by the fourth argument (1 to 5). Within
/// each group the first entry keeps PerkDef's default cost, and the next four are given costs 2, 3,
/// 5 and 10 in that order. Each entry pairs a float table with an E.Attribs array, so that row i of
/// the table holds the values for attribute i.
/// </summary>
public class PerkData
{
	/// <summary>
	/// The size is fixed at 25 and matches indices 0 to 24 filled below; adding a perk means
	/// growing this array, or the new assignment throws IndexOutOfRangeException.
	/// </summary>
	public PerkDef[] data = new PerkDef[25];

	public PerkData()
	{
		// The table is [rows, columns]: one row per attribute and one column per value step, with
		// column 0 always 0. Here there are 41 columns and column n holds 5n, so column 4 is 20
		// and column 40 is 200 MaxHP.
		this.data[0] = new PerkDef(0, "Healthy Habits", "Increases HP by [value0].", 1, new float[1, 41]
		{
			{
				0f,
				5f,
				10f,
				15f,
				20f,
				25f,
				30f,
				35f,
				40f,
				45f,
				50f,
				55f,
				60f,
				65f,
				70f,
				75f,
				80f,
				85f,
				90f,
				95f,
				100f,
				105f,
				110f,
				115f,
				120f,
				125f,
				130f,
				135f,
				140f,
				145f,
				150f,
				155f,
				160f,
				165f,
				170f,
				175f,
				180f,
				185f,
				190f,
				195f,
				200f
			}
		}, new E.Attribs[] { E.Attribs.MaxHP });

		// Percent-worded perks do not share one scale: Swordplay stores fractions (0.05 per step)
		// while King of Blades stores whole numbers (5 per step), so any new entry must match the
		// scale its attribute is read with.
		this.data[1] = new PerkDef(1, "Swordplay", "Increases Sword Damage by [value0]%.", 1, new float[1, 6] { { 0f, 0.05f, 0.1f, 0.15f, 0.2f, 0.25f } }, new E.Attribs[] { E.Attribs.SwordBonusDamage });
		// Cost is set after construction because it is not a constructor argument, and this
		// assignment must follow the line that creates data[1].
		this.data[1].cost = 2;

		this.data[2] = new PerkDef(2, "Missile Command", "Increases Magic Missile projectiles by [value0].", 1, new float[1, 6] { { 0f, 1f, 2f, 3f, 4f, 5f } }, new E.Attribs[] { E.Attribs.MissileCount });
		this.data[2].cost = 3;

		this.data[3] = new PerkDef(3, "Transmutation", "Adds [value0]% chance to gain HP when spells are cast.", 1, new float[1, 6] { { 0f, 2f, 4f, 6f, 8f, 10f } }, new E.Attribs[] { E.Attribs.SpellBonusHP });
		this.data[3].cost = 5;

		this.data[4] = new PerkDef(4, "Meteor Shower", "Summons [value0] Meteor projectiles on Revive.", 1, new float[1, 6] { { 0f, 5f, 10f, 15f, 20f, 25f } }, new E.Attribs[] { E.Attribs.ReviveMeteor });
		this.data[4].cost = 10;

		// The first perk of group 2 has 21 columns in steps of 5, ending at 100 MaxMana, against
		// 41 columns for the group 1 HP perk.
		this.data[5] = new PerkDef(5, "Wizardry", "Increases MP by [value0].", 2, new float[1, 21]
		{
			{
				0f,
				5f,
				10f,
				15f,
				20f,
				25f,
				30f,
				35f,
				40f,
				45f,
				50f,
				55f,
				60f,
				65f,
				70f,
				75f,
				80f,
				85f,
				90f,
				95f,
				100f
			}
		}, new E.Attribs[] { E.Attribs.MaxMana });

		this.data[6] = new PerkDef(6, "King of Blades", "Increases Crit Chance with daggers and knives by [value0]%.", 2, new float[1, 6]
		{
			{
				0f,
				5f,
				10f,
				15f,
				20f,
				25f
			}
		}, new E.Attribs[] { E.Attribs.CritChanceDagger });
		this.data[6].cost = 2;

		this.data[7] = new PerkDef(7, "Double Dip", "Increases Double Cast chance by [value0]%.", 2, new float[1, 11]
		{
			{
				0f,
				1f,
				2f,
				3f,
				4f,
				5f,
				6f,
				7f,
				8f,
				9f,
				10f
			}
		}, new E.Attribs[] { E.Attribs.CopySpellChance });
		this.data[7].cost = 3;

		this.data[8] = new PerkDef(8, "Copycat", "Increases chance to Duplicate Items after use by [value0]%.", 2, new float[1, 11]
		{
			{
				0f,
				1f,
				2f,
				3f,
				4f,
				5f,
				6f,
				7f,
				8f,
				9f,
				10f
			}
		}, new E.Attribs[] { E.Attribs.ItemDupeChance });
		this.data[8].cost = 5;

		this.data[9] = new PerkDef(9, "Air Support", "Adds a [value0]% chance to use Bomb Brigade on a Block.", 2, new float[1, 6]
		{
			{
				0f,
				1f,
				2f,
				3f,
				4f,
				5f
			}
		}, new E.Attribs[] { E.Attribs.BlockBombChance });
		this.data[9].cost = 10;
		
		// Defender stores its values in steps of 0.01 across 11 columns, so column 10 holds 0.1.
		this.data[10] = new PerkDef(10, "Defender", "Increases Defense by [value0]%.", 3, new float[1, 11]
		{
			{
				0f,
				0.01f,
				0.02f,
				0.03f,
				0.04f,
				0.05f,
				0.06f,
				0.07f,
				0.08f,
				0.09f,
				0.1f
			}
		}, new E.Attribs[] { E.Attribs.Defense });

		this.data[11] = new PerkDef(11, "Heavy Hitter", "Increases Crit Damage with Axes and Hammers by [value0]%.", 3, new float[1, 6] { { 0f, 0.2f, 0.4f, 0.6f, 0.8f, 1f } }, new E.Attribs[] { E.Attribs.CritBonusAxe });
		this.data[11].cost = 2;

		this.data[12] = new PerkDef(12, "Packrat", "Increases Use Item Storage by [value0].", 3, new float[1, 6] { { 0f, 3f, 6f, 9f, 12f, 15f } }, new E.Attribs[] { E.Attribs.MaxUseItems });
		this.data[12].cost = 3;

		this.data[13] = new PerkDef(13, "Overcharge", "Adds [value0] area damage while charging a Charge Attack.", 3, new float[1, 11]
		{
			{
				0f,
				10f,
				20f,
				30f,
				40f,
				50f,
				60f,
				70f,
				80f,
				90f,
				100f
			}
		}, new E.Attribs[] { E.Attribs.ChargeAOE });
		this.data[13].cost = 5;

		this.data[14] = new PerkDef(14, "Guardian Angel", "Summons a level [value0] Ghost Knight when HP is below 10%.", 3, new float[1, 6] { { 0f, 1f, 2f, 3f, 4f, 5f } }, new E.Attribs[] { E.Attribs.LowHPGhostKnight });
		this.data[14].cost = 10;

		this.data[15] = new PerkDef(15, "Fortune Smiles", "Increases Luck by [value0].", 4, new float[1, 11]
		{
			{
				0f,
				1f,
				2f,
				3f,
				4f,
				5f,
				6f,
				7f,
				8f,
				9f,
				10f
			}
		}, new E.Attribs[] { E.Attribs.Luck });

		this.data[16] = new PerkDef(16, "Chief of Staff", "Increases melee Damage with staves and wands by [value0].", 4, new float[1, 6] { { 0f, 0.05f, 0.1f, 0.15f, 0.2f, 0.25f } }, new E.Attribs[] { E.Attribs.StaffBonusDamage });
		this.data[16].cost = 2;

		this.data[17] = new PerkDef(17, "Under Pressure", "Adds [value0]% bonus Damage when HP is below 20%.", 4, new float[1, 6] { { 0f, 0.05f, 0.1f, 0.15f, 0.2f, 0.25f } }, new E.Attribs[] { E.Attribs.LowHPBonusDmg });
		this.data[17].cost = 3;

		// This table is 2 by 2, with two rows for two attributes: row 0 (0, 10) goes with
		// ReviveChance and row 1 (0, 1) with ReviveLimit. This matches the placeholders [value0]
		// and [value1] in the description. The row count must equal the length of the E.Attribs
		// array.
		this.data[18] = new PerkDef(18, "Take Two", "Adds a [value0]% chance for [value1] extra Revive when defeated.", 4, new float[2, 2]
		{
			{
				0f,
				10f
			},
			{
				0f,
				1f
			}
		}, new E.Attribs[] { E.Attribs.ReviveChance, E.Attribs.ReviveLimit });
		this.data[18].cost = 5;

		this.data[19] = new PerkDef(19, "Firestarter", "Adds [value0]% to summon a Hydra when Fire spells are used.", 4, new float[1, 6] { { 0f, 20f, 40f, 60f, 80f, 100f } }, new E.Attribs[] { E.Attribs.HydraFireSummon });
		this.data[19].cost = 10;

		this.data[20] = new PerkDef(20, "Superior Intellect", "Increases Int by [value0].", 5, new float[1, 11]
		{
			{
				0f,
				2f,
				4f,
				6f,
				8f,
				10f,
				12f,
				14f,
				16f,
				18f,
				20f
			}
		}, new E.Attribs[] { E.Attribs.Int });

		this.data[21] = new PerkDef(21, "Giantkiller", "Increases Damage to Bosses by [value0]%.", 5, new float[1, 6] { { 0f, 0.05f, 0.1f, 0.15f, 0.2f, 0.25f } }, new E.Attribs[] { E.Attribs.VsBosses });
		this.data[21].cost = 2;

		this.data[22] = new PerkDef(22, "Mage's Discount", "Increases Free Cast chance by [value0]%.", 5, new float[1, 11]
		{
			{
				0f,
				1f,
				2f,
				3f,
				4f,
				5f,
				6f,
				7f,
				8f,
				9f,
				10f
			}
		}, new E.Attribs[] { E.Attribs.FreeCast });
		this.data[22].cost = 3;

		this.data[23] = new PerkDef(23, "Sleight of Hand", "Adds [value0]% chance to gain 5 MP when using Items.", 5, new float[1, 6]
		{
			{
				0f,
				1f,
				2f,
				3f,
				4f,
				5f
			}
		}, new E.Attribs[] { E.Attribs.ManaPotionBonus });
		this.data[23].cost = 5;

		// Three rows pair in order with MaxHP, MaxMana and Damage. At column 5 they give 100 HP,
		// 50 MP and 25 Damage, which fill [value0], [value1] and [value2].
		this.data[24] = new PerkDef(24, "Legend's Legacy", "Adds [value0] HP, [value1] MP and [value2] Damage.", 5, new float[3, 6]
		{
			{
				0f,
				20f,
				40f,
				60f,
				80f,
				100f
			},
			{
				0f,
				10f,
				20f,
				30f,
				40f,
				50f
			},
			{
				0f,
				5f,
				10f,
				15f,
				20f,
				25f
			}
		}, new E.Attribs[] { E.Attribs.MaxHP, E.Attribs.MaxMana, E.Attribs.Damage });

		// This is the last entry, and it takes the highest cost (10), as the fifth perk of each
		// group does.
		this.data[24].cost = 10;
	}
}
