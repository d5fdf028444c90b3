/*
 * Builds a fixed table of 54 spawn definitions, each tagged E.SpawnTypes.Enemy or
 * E.SpawnTypes.Item. All of the work happens inside the SpawnItemData constructor; a caller
 * creates an instance and then reads entries from the public array by slot index. The constructor
 * runs in three phases. First it puts a default SpawnItemDef in every slot, then it configures
 * each slot through SpawnItemDef's setter methods and public fields, and last it loops over all
 * slots to build each entry's damData from values read back through getters. Because the last
 * phase reads what the second wrote, every entry must be configured before the closing loop.
 */
using System.Xml.Serialization;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Has no methods besides its constructor, so the table is complete as soon as an instance exists.
/// Each instance builds its own array and its own definition objects.
/// </summary>
public class SpawnItemData
{
	/// <summary>
	/// Fixed at 54 slots, indices 0 to 53, and the constructor configures every one of them. Adding
	/// an entry means enlarging this length first, or the new index throws
	/// IndexOutOfRangeException.
	/// </summary>
	public SpawnItemDef [] spawnItemData = new SpawnItemDef[54];

	/// <summary>
	/// The order of the steps matters: defaults first, then per-slot configuration in any order,
	/// then the damData loop, which must stay last.
	/// </summary>
	public SpawnItemData()
	{
		// Gives every slot a freshly constructed SpawnItemDef before any setter or field write
		// below touches it. Fields an entry never sets, such as abilities for entry 1, keep
		// whatever this default constructor leaves in them.
		for(int i = 0; i < spawnItemData.Length; i++)
		{
			spawnItemData[i] = new SpawnItemDef();
		}

		// Each SetGeneral call in this table passes its own slot index as the first argument, here
		// 0 for slot 0. In most entries the fourth argument follows the pattern Enemy_ plus the
		// index. The last flag is false for slots 0, 1 and 43 to 52 and for the Item entries, and
		// true for the other Enemy entries.
		spawnItemData[0].SetGeneral(0, "Stump", E.SpawnTypes.Enemy, "Enemy_0", false);
		// The slots 0, 1 and 43 to 52 differ here only in the first flag: true for some, such as
		// 0, 45 and 46, and false for others, such as 1, 44, 49 and 52.
		spawnItemData[0].SetConditions(true, true, false, true);
		// SetAttribs takes six floats and SetAbilities takes nine. The closing loop reads them
		// back through GetAttribDamage and the six GetAbility getters, so any change to these
		// arguments reaches damData.
		spawnItemData[0].SetAttribs(10.0f, 0.5f, 1.0f, 0.0f, 0.0f, 1.0f);
		spawnItemData[0].SetAbilities(0.25f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[0].SetLoot(1.0f, 1.0f, 0.0f);
		// Lists the integer groups this entry belongs to. Slots 0, 1 and 43 to 52 all use {0, 1},
		// while the later Enemy entries mostly list a single value between 0 and 5.
		spawnItemData[0].appearsIn = new int[]{0, 1};
		spawnItemData[0].hasDeathSprite = true;
		
		// Unlike slot 0, this entry never calls SetAbilities, so its ability values, and through
		// the closing loop its damData effects, come from the default constructor.
		spawnItemData[1].SetGeneral(1, "Bush", E.SpawnTypes.Enemy, "Enemy_1", false);
		spawnItemData[1].SetConditions(false, true, false, true);
		spawnItemData[1].SetAttribs(10.0f, 0.5f, 1.0f, 0.0f, 0.0f, 0.5f);
		spawnItemData[1].SetLoot(1.0f, 1.0f, 0.0f);
		spawnItemData[1].appearsIn = new int[]{0, 1};
		spawnItemData[1].hasDeathSprite = true;

		//MOB DARK BUSH
		spawnItemData[44].SetGeneral(44, "Dark Bush", E.SpawnTypes.Enemy, "Enemy_44", false);
		// Slots 44 to 52 are filled before slots 2 to 43. Each statement indexes its own slot
		// directly, so where a block sits in the constructor does not change the result, as long
		// as it comes before the closing loop.
		spawnItemData[44].SetConditions(false, true, false, true);
		spawnItemData[44].SetAttribs(15.0f, 0.5f, 1.0f, 0.0f, 0.0f, 0.5f);
		// Passes nine zeros explicitly, which sets the same nine ability arguments that slot 1
		// leaves at their defaults.
		spawnItemData[44].SetAbilities(0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
		spawnItemData[44].SetLoot(1.0f, 2.0f, 0.0f);
		spawnItemData[44].appearsIn = new int[]{0, 1};
		spawnItemData[44].hasDeathSprite = true;
		
		spawnItemData[45].SetGeneral(45, "Rock", E.SpawnTypes.Enemy, "Enemy_45", false);
		spawnItemData[45].SetConditions(true, true, false, true);
		spawnItemData[45].SetAttribs(25.0f, 0.8f, 1.0f, 0.0f, 0.0f, 1.0f);
		spawnItemData[45].SetAbilities(0.5f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		// Compared with slot 0, the first SetAttribs value rises from 10 to 25 and the second
		// SetLoot value from 1 to 4. This file repeats that kind of scaling across the table.
		spawnItemData[45].SetLoot(1.0f, 4.0f, 0.0f);
		spawnItemData[45].appearsIn = new int[]{0, 1};
		spawnItemData[45].hasDeathSprite = true;
		
		spawnItemData[46].SetGeneral(46, "Barrier", E.SpawnTypes.Enemy, "Enemy_46", false);
		spawnItemData[46].SetConditions(true, true, false, true);
		spawnItemData[46].SetAttribs(35.0f, 0.25f, 1.0f, 0.0f, 0.0f, 1.0f);
		spawnItemData[46].SetAbilities(0.5f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[46].SetLoot(2.0f, 4.0f, 0.0f);
		spawnItemData[46].appearsIn = new int[]{0, 1};
		spawnItemData[46].hasDeathSprite = true;
		
		spawnItemData[47].SetGeneral(47, "Weed", E.SpawnTypes.Enemy, "Enemy_47", false);
		spawnItemData[47].SetConditions(true, true, false, true);
		spawnItemData[47].SetAttribs(10.0f, 0.5f, 1.0f, 0.0f, 0.0f, 1.0f);
		spawnItemData[47].SetAbilities(0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
		spawnItemData[47].SetLoot(1.0f, 4.0f, 0.0f);
		spawnItemData[47].appearsIn = new int[]{0, 1};
		spawnItemData[47].hasDeathSprite = true;
		
		spawnItemData[48].SetGeneral(48, "Vines", E.SpawnTypes.Enemy, "Enemy_48", false);
		spawnItemData[48].SetConditions(true, true, false, true);
		// The largest first SetAttribs value in the 44 to 52 run apart from Armor Suit at 75; the
		// loot pair here is 3 and 6.
		spawnItemData[48].SetAttribs(50.0f, 0.5f, 1.0f, 0.0f, 0.0f, 1.0f);
		spawnItemData[48].SetAbilities(0.35f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[48].SetLoot(3.0f, 6.0f, 0.0f);
		spawnItemData[48].appearsIn = new int[]{0, 1};
		spawnItemData[48].hasDeathSprite = true;
		
		spawnItemData[49].SetGeneral(49, "Beige Pot", E.SpawnTypes.Enemy, "Enemy_49", false);
		spawnItemData[49].SetConditions(false, true, false, true);
		spawnItemData[49].SetAttribs(25.0f, 0.5f, 1.0f, 0.0f, 0.0f, 0.5f);
		spawnItemData[49].SetAbilities(0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
		spawnItemData[49].SetLoot(1.0f, 6.0f, 0.0f);
		spawnItemData[49].appearsIn = new int[]{0, 1};
		spawnItemData[49].hasDeathSprite = true;
		
		spawnItemData[50].SetGeneral(50, "Armor Suit", E.SpawnTypes.Enemy, "Enemy_50", false);
		spawnItemData[50].SetConditions(true, true, false, true);
		spawnItemData[50].SetAttribs(75.0f, 0.5f, 1.0f, 0.0f, 0.0f, 1.0f);
		spawnItemData[50].SetAbilities(0.75f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[50].SetLoot(4.0f, 9.0f, 0.0f);
		spawnItemData[50].appearsIn = new int[]{0, 1};
		spawnItemData[50].hasDeathSprite = true;
		
		spawnItemData[51].SetGeneral(51, "Bones", E.SpawnTypes.Enemy, "Enemy_51", false);
		spawnItemData[51].SetConditions(true, true, false, true);
		spawnItemData[51].SetAttribs(50.0f, 0.5f, 1.0f, 0.0f, 0.0f, 1.0f);
		spawnItemData[51].SetAbilities(0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
		spawnItemData[51].SetLoot(3.0f, 8.0f, 0.0f);
		spawnItemData[51].appearsIn = new int[]{0, 1};
		spawnItemData[51].hasDeathSprite = true;
		
		spawnItemData[52].SetGeneral(52, "Purple Pot", E.SpawnTypes.Enemy, "Enemy_52", false);
		spawnItemData[52].SetConditions(false, true, false, true);
		spawnItemData[52].SetAttribs(25.0f, 0.5f, 1.0f, 0.0f, 0.0f, 0.5f);
		spawnItemData[52].SetAbilities(0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
		spawnItemData[52].SetLoot(1.0f, 7.0f, 0.0f);
		spawnItemData[52].appearsIn = new int[]{0, 1};
		spawnItemData[52].hasDeathSprite = true;
		
		//MOB GEM
		spawnItemData[43].SetGeneral(43, "Gem", E.SpawnTypes.Enemy, "Enemy_43", false);
		// Slot 43 is written after 44 to 52 but uses the same call pattern as them. Its first
		// SetAbilities argument is 0.2.
		spawnItemData[43].SetConditions(true, true, false, true);
		spawnItemData[43].SetAttribs(25.0f, 0.5f, 1.0f, 0.0f, 0.0f, 1.0f);
		spawnItemData[43].SetAbilities(0.2f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[43].SetLoot(1.0f, 4.0f, 0.0f);
		spawnItemData[43].appearsIn = new int[]{0, 1};
		spawnItemData[43].hasDeathSprite = true;


		// Starts the Enemy entries whose last SetGeneral flag is true. Slots 2 to 19, 26 to 30 and
		// 39 to 42 never call SetConditions, so they keep the default conditions.
		spawnItemData[2].SetGeneral(2, "Shroom", E.SpawnTypes.Enemy, "Enemy_2", true);
		// Across the table this field takes the values -1, 0, 1 or 2. Many Enemy entries never
		// assign it and keep the default constructor's value.
		spawnItemData[2].weakness = 0;
		spawnItemData[2].SetAttribs(35.0f, 2.5f, 1.0f, 0.0f, 1.5f, 0.015f);
		spawnItemData[2].SetLoot(2.0f, 2.0f, 0.05f);
		spawnItemData[2].appearsIn = new int[]{0};
		// deathColor and hasDeathSprite are set on separate groups. Slots 0, 1 and 43 to 52 set
		// hasDeathSprite, while the entries from 2 onward set deathColor instead.
		spawnItemData[2].deathColor = E.Colors.Pink;


		spawnItemData[3].SetGeneral(3, "Goblin Knight", E.SpawnTypes.Enemy, "Enemy_3", true);
		spawnItemData[3].SetAttribs(75.0f, 4.0f, 1.5f, 0.0f, 2.0f, 0.02f);
		spawnItemData[3].SetAbilities(0.3f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[3].SetLoot(4.0f, 5.0f, 0.07f);
		spawnItemData[3].appearsIn = new int[]{0, 1};
		spawnItemData[3].deathColor = E.Colors.Green;
		
		// Replaces the movement field with a two-element array. Both elements are filled just
		// below, so neither stays null.
		spawnItemData[3].movement = new MovementDef[2];
		// Each MovementDef takes four parallel arrays of the same length plus an integer. Here
		// there are two points, (0,0,3) and (0,0,0.35), paired by position with floats {1, 0},
		// floats {1, 1.25} and flags {false, false}, followed by -1.
		spawnItemData[3].movement[0] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 3), new Vector3(0, 0, 0.35f)},
			new float[]{1.0f, 0f},
			new float[]{1.0f, 1.25f},
			new bool[]{false, false}
			,-1
		)
		;
		// A single point at the origin. new float[1] is {0} and new bool[1] is {false} by C#
		// defaults, so only the {1.0} array carries a nonzero value.
		spawnItemData[3].movement[1] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 0)},
			new float[1],
			new float[]{1.0f},
			new bool[1]
			,-1
		);


		spawnItemData[4].SetGeneral(4, "Snake", E.SpawnTypes.Enemy, "Enemy_4", true);
		spawnItemData[4].weakness = 0;
		spawnItemData[4].SetAttribs(20.0f, 1.0f, 0.5f, 0.0f, 3.5f, 0.01f);
		spawnItemData[4].SetAbilities(0.0f, 0.0f, 0.0f, 10.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[4].SetLoot(1.0f, 1.0f, 0.05f);
		spawnItemData[4].appearsIn = new int[]{0};
		spawnItemData[4].deathColor = E.Colors.Red;
		
		spawnItemData[5].SetGeneral(5, "Goblin", E.SpawnTypes.Enemy, "Enemy_5", true);
		spawnItemData[5].weakness = 0;
		spawnItemData[5].SetAttribs(20.0f, 2.0f, 1.25f, 0.0f, 2.25f, 0.01f);
		spawnItemData[5].SetLoot(1.0f, 1.0f, 0.07f);
		spawnItemData[5].appearsIn = new int[]{0};
		// deathSprites lists integer indices: {7} here, {6, 7} for slots 40 and 26, {1, 2} for the
		// ooze-named entries and slot 29, and {8} for slots 14 and 15.
		spawnItemData[5].deathSprites = new int[]{7};
		spawnItemData[5].deathColor = E.Colors.Green;


		spawnItemData[6].SetGeneral(6, "Ghost", E.SpawnTypes.Enemy, "Enemy_6", true);
		spawnItemData[6].weakness = 2;
		spawnItemData[6].SetAttribs(90.0f, 4.0f, 1.5f, 0.0f, 2.0f, 0.0f);
		spawnItemData[6].SetAbilities(0.0f, 0.25f, 1.0f, 0.0f, 0.0f, 0.0f, 0.0f, 20.0f, 0.0f);
		spawnItemData[6].SetLoot(5.0f, 7.0f, 0.09f);
		spawnItemData[6].appearsIn = new int[]{2};
		spawnItemData[6].deathColor = E.Colors.Pink;
		
		spawnItemData[7].SetGeneral(7, "Spider", E.SpawnTypes.Enemy, "Enemy_7", true);
		spawnItemData[7].weakness = 0;
		spawnItemData[7].SetAttribs(120.0f, 3.25f, 1.5f, 0.0f, 2.0f, 0.01f);
		spawnItemData[7].SetAbilities(0.0f, 0.0f, 0.0f, 25.0f, 0.0f, 0.0f, 0.0f, 0.0f, 1.0f);
		spawnItemData[7].SetLoot(7.0f, 9.0f, 0.11f);
		spawnItemData[7].appearsIn = new int[]{2};
		spawnItemData[7].deathColor = E.Colors.Red;
		// The projectile DamageDef takes two float arrays of equal length, six each here. Only
		// positions 1 and 5 are nonzero: 25 and 25 in the first array, 1 and 1 in the second. Its
		// boolean is true and its second float is 6, where the closing loop's DamageDef uses false
		// and 4.
		spawnItemData[7].projDamData = new DamageDef(null, 2.5f, 0, new float[]{0f, 25f, 0f, 0f, 0f, 25f}, true, 6.0f, new float[]{0f, 1f, 0f, 0f, 0f, 1f}, string.Empty, null);
		// The projectile prefab is named by string, so a typo here only shows up wherever the
		// string is resolved, not at compile time.
		spawnItemData[7].projPrefab = "Proj_SpiderSpit";
		
		spawnItemData[7].movement = new MovementDef[2];
		spawnItemData[7].movement[0] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 5.5f), new Vector3(0, 0, 0.35f)},
			new float[]{1.0f, 0f},
			new float[]{1.0f, 1.0f},
			new bool[]{true, false}
			,-1
		);
		spawnItemData[7].movement[1] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 0)},
			new float[1],
			new float[]{1.0f},
			new bool[1]
			,-1
		);
		
		spawnItemData[8].SetGeneral(8, "Thief", E.SpawnTypes.Enemy, "Enemy_8", true);
		spawnItemData[8].SetAttribs(100.0f, 3.5f, 1.0f, 0.0f, 3.0f, 0.025f);
		// The only nonzero ability among the nine arguments is the seventh, set to 2.0.
		spawnItemData[8].SetAbilities(0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 2.0f, 0.0f, 0.0f);
		spawnItemData[8].SetLoot(6.0f, 8.0f, 0.09f);
		spawnItemData[8].appearsIn = new int[]{2};
		spawnItemData[8].deathColor = E.Colors.Red;
		
		// A one-element movement array holding only the origin point.
		spawnItemData[8].movement = new MovementDef[1];
		spawnItemData[8].movement[0] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 0)},
			new float[1],
			new float[]{1.0f},
			new bool[1]
			,-1
		);
		
		spawnItemData[9].SetGeneral(9, "Dark Elves", E.SpawnTypes.Enemy, "Enemy_9", true);
		spawnItemData[9].SetAttribs(150.0f, 2.5f, 0.5f, 2.0f, 2.5f, 0.02f);
		spawnItemData[9].SetAbilities(0.0f, 0.2f, 0.0f, 0.0f, 0.0f, 100.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[9].SetLoot(9.0f, 11.0f, 0.11f);
		spawnItemData[9].appearsIn = new int[]{2};
		spawnItemData[9].deathColor = E.Colors.Brown;
		// Three MovementDefs whose final integers are 3, 1 and 1, unlike the -1 most other entries
		// use.
		spawnItemData[9].movement = new MovementDef[3];
		// Three points, (0,0,5), (0,0,2.5) and (0,0,5), with flags {true, false, true}. The first
		// and third points match, and so do their float values.
		spawnItemData[9].movement[0] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 5.0f), new Vector3(0, 0, 2.5f), new Vector3(0, 0, 5.0f)},
			new float[]{1.5f, 0f, 1.5f},
			new float[]{1.0f, 1.5f, 1.0f},
			new bool[]{true, false, true}
			,3
		);
		// This element and the next mirror each other on x, at -0.5 and 0.5, with the same z of
		// 4.5 and a true flag.
		spawnItemData[9].movement[1] = new MovementDef
		(
			new Vector3[]{new Vector3(-0.5f, 0, 4.5f)},
			new float[1],
			new float[]{1.0f},
			new bool[]{true}
			,1
		);
		spawnItemData[9].movement[2] = new MovementDef
		(
			new Vector3[]{new Vector3(0.5f, 0, 4.5f)},
			new float[1],
			new float[]{1.0f},
			new bool[]{true}
			,1
		);
		// Both float arrays have one element, and new float[1] makes each {0}. Only the second
		// argument, 2, and the boolean differ from a zeroed definition.
		spawnItemData[9].projDamData = new DamageDef(null, 2f, 0, new float[1], true, 6.0f, new float[1], string.Empty, null);
		spawnItemData[9].projPrefab = "Proj_Arrow";

		spawnItemData[10].SetGeneral(10, "Bat", E.SpawnTypes.Enemy, "Enemy_10", true);
		spawnItemData[10].weakness = 2;
		spawnItemData[10].SetAttribs(175.0f, 1.25f, 0.25f, 0.0f, 1.75f, 0.0f);
		spawnItemData[10].SetAbilities(0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 50.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[10].SetLoot(10.0f, 14.0f, 0.13f);
		spawnItemData[10].deathSprites = new int[]{7};
		spawnItemData[10].appearsIn = new int[]{3};
		spawnItemData[10].deathColor = E.Colors.Red;
		spawnItemData[10].movement = new MovementDef[2];
		// new float[4] gives four zeros and new bool[4] four falses. The four points zigzag on x
		// from 0 to -1 to 1 and back to 0 while z falls from 5.5 to 0.35.
		spawnItemData[10].movement[0] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 5.5f), new Vector3(-1, 0, 3.5f), new Vector3(1, 0, 1.5f), new Vector3(0, 0, 0.35f)},
			new float[4],
			new float[]{1f, 1f, 1f, 1f},
			new bool[4]
			,-1
		);
		spawnItemData[10].movement[1] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 0)},
			new float[1],
			new float[]{1.0f},
			new bool[1]
			,-1
		);
		
		spawnItemData[40].SetGeneral(40, "Baby Bat", E.SpawnTypes.Enemy, "Enemy_40", true);
		spawnItemData[40].weakness = 2;
		spawnItemData[40].SetAttribs(85.0f, 1.0f, 0.25f, 0.0f, 1.5f, 0.0f);
		spawnItemData[40].SetAbilities(0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 25.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[40].SetLoot(5.0f, 6.0f, 0.13f);
		spawnItemData[40].deathSprites = new int[]{6, 7};
		spawnItemData[40].appearsIn = new int[]{2};
		spawnItemData[40].deathColor = E.Colors.Red;
		spawnItemData[40].movement = new MovementDef[1];
		// A single point at (0,0,0.35) with a final integer of 1. The bool array and the 1 share
		// one line here, but the arguments are the same five as elsewhere.
		spawnItemData[40].movement[0] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 0.35f)},
			new float[1],
			new float[]{1f},
			new bool[1],1
		);
		
		spawnItemData[11].SetGeneral(11, "Mud Golem", E.SpawnTypes.Enemy, "Enemy_11", true);
		spawnItemData[11].SetAttribs(450.0f, 9.0f, 1.5f, 0.0f, 1.5f, 0.04f);
		spawnItemData[11].SetAbilities(0.3f, 0.0f, 0.0f, 0.0f, 20.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		// Both SetLoot values are 26, so the first two loot numbers need not differ.
		spawnItemData[11].SetLoot(26.0f, 26f, 0.15f);
		spawnItemData[11].appearsIn = new int[]{3};
		spawnItemData[11].deathColor = E.Colors.Brown;
		// Both float arrays have seven elements, one more than the six the closing loop builds.
		// Only the last position is nonzero: 100 in the first array and 3 in the second.
		spawnItemData[11].projDamData = new DamageDef(null, 1.0f, 0, new float[]{0f, 0f, 0f, 0f, 0f, 0f, 100f}, true, 5.0f, new float[]{0f, 0f, 0f, 0f, 0f, 0f, 3f}, string.Empty, null);
		spawnItemData[11].projPrefab = "Proj_MudFling";
		
		spawnItemData[11].movement = new MovementDef[2];
		spawnItemData[11].movement[0] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 5.5f), new Vector3(0, 0, 0.35f)},
			new float[]{1.0f, 0f},
			new float[]{1.0f, 1.25f},
			new bool[]{true, false}
			,-1
		);
		spawnItemData[11].movement[1] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 0)},
			new float[1],
			new float[]{1.0f},
			new bool[1]
			,-1
		);

		spawnItemData[12].SetGeneral(12, "Ooze", E.SpawnTypes.Enemy, "Enemy_12", true);
		spawnItemData[12].weakness = 2;
		spawnItemData[12].SetAttribs(100.0f, 5.0f, 1.5f, 0.0f, 2.0f, 0.03f);
		spawnItemData[12].SetAbilities(0.75f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 75.0f, 0.0f);
		// The three ooze-named entries, slots 12, 41 and 42, share this deathSprites value and the
		// same SetAttribs except for the first value: 100, 200 and 300.
		spawnItemData[12].deathSprites = new int[]{1, 2};
		spawnItemData[12].SetLoot(6.0f, 9.0f, 0.13f);
		spawnItemData[12].appearsIn = new int[]{3};
		spawnItemData[12].deathColor = E.Colors.ManaBlue;
		
		spawnItemData[41].SetGeneral(41, "Red Ooze", E.SpawnTypes.Enemy, "Enemy_41", true);
		spawnItemData[41].weakness = 1;
		spawnItemData[41].SetAttribs(200.0f, 5.0f, 1.5f, 0.0f, 2.0f, 0.03f);
		spawnItemData[41].SetAbilities(0f, 0.85f, 0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[41].deathSprites = new int[]{1, 2};
		spawnItemData[41].SetLoot(11.0f, 15f, 0.13f);
		spawnItemData[41].appearsIn = new int[]{3};
		spawnItemData[41].deathColor = E.Colors.Red;
		
		spawnItemData[42].SetGeneral(42, "Gold Ooze", E.SpawnTypes.Enemy, "Enemy_42", true);
		// -1 is one of the values this field takes. Slots 20, 21 and 23 to 25 use it too.
		spawnItemData[42].weakness = -1;
		spawnItemData[42].SetAttribs(300.0f, 5.0f, 1.5f, 0.0f, 2.0f, 0.03f);
		spawnItemData[42].SetAbilities(0.75f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 75.0f, 0.0f);
		spawnItemData[42].deathSprites = new int[]{1, 2};
		spawnItemData[42].SetLoot(17.0f, 22f, 0.13f);
		spawnItemData[42].appearsIn = new int[]{3};
		spawnItemData[42].deathColor = E.Colors.CautionYellow;
		
		spawnItemData[13].SetGeneral(13, "Scorpion", E.SpawnTypes.Enemy, "Enemy_13", true);
		spawnItemData[13].SetAttribs(300.0f, 6.0f, 1.0f, 0.0f, 2.5f, 0.025f);
		spawnItemData[13].SetAbilities(0.2f, 0.0f, 0.0f, 100.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[13].SetLoot(17.0f, 22.0f, 0.15f);
		spawnItemData[13].appearsIn = new int[]{3};
		spawnItemData[13].deathColor = E.Colors.Brown;
		
		spawnItemData[14].SetGeneral(14, "Skeleton", E.SpawnTypes.Enemy, "Enemy_14", true);
		spawnItemData[14].weakness = 0;
		spawnItemData[14].SetAttribs(500.0f, 7.5f, 1.0f, 0.0f, 2.0f, 0.02f);
		spawnItemData[14].SetAbilities(0.0f, 0.0f, 2.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[14].SetLoot(29.0f, 29.0f, 0.17f);
		spawnItemData[14].deathSprites = new int[]{8};
		spawnItemData[14].appearsIn = new int[]{4};
		spawnItemData[14].deathColor = E.Colors.Grey;
		
		spawnItemData[15].SetGeneral(15, "Skulls", E.SpawnTypes.Enemy, "Enemy_15", true);
		spawnItemData[15].weakness = 2;
		spawnItemData[15].SetAttribs(350.0f, 2.0f, 0.25f, 0.0f, 4.5f, 0.0f);
		spawnItemData[15].SetLoot(20.0f, 26.0f, 0.17f);
		spawnItemData[15].deathSprites = new int[]{8};
		spawnItemData[15].appearsIn = new int[]{4};
		spawnItemData[15].deathColor = E.Colors.Grey;
		
		spawnItemData[15].movement = new MovementDef[2];
		spawnItemData[15].movement[0] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 5.5f), new Vector3(-1, 0, 3.5f), new Vector3(1, 0, 1.5f), new Vector3(0, 0, 0.35f)},
			new float[4],
			new float[]{1f, 1f, 1f, 1f},
			new bool[4]
			,-1
		);
		spawnItemData[15].movement[1] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 0)},
			new float[1],
			new float[]{1.0f},
			new bool[1]
			,-1
		);
		
		spawnItemData[16].SetGeneral(16, "Wizards", E.SpawnTypes.Enemy, "Enemy_16", true);
		spawnItemData[16].weakness = 0;
		spawnItemData[16].SetAttribs(700.0f, 4.5f, 0.5f, 2.0f, 3.0f, 0.01f);
		spawnItemData[16].SetAbilities(0.0f, 0.5f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 20.0f, 0.0f);
		spawnItemData[16].SetLoot(40.0f, 38.0f, 0.19f);
		spawnItemData[16].appearsIn = new int[]{4, 5};
		spawnItemData[16].deathColor = E.Colors.Red;
		// One-element arrays, {100} and {1}. The length of these arrays varies from entry to
		// entry, between one and seven in this table.
		spawnItemData[16].projDamData = new DamageDef(null, 4.0f, 0, new float[]{100f}, true, 3.5f, new float[]{1f}, string.Empty, null);
		spawnItemData[16].projPrefab = "Proj_Spell";
		
		// Four MovementDefs. The first two mirror each other on x, at -1.5 and -1 against 1.5 and
		// 1. The third runs straight down z, and the fourth is the origin point.
		spawnItemData[16].movement = new MovementDef[4];
		spawnItemData[16].movement[0] = new MovementDef
		(
			new Vector3[]{new Vector3(-1.5f, 0, 5f), new Vector3(-1, 0, 3.5f), new Vector3(0, 0, 0.35f)},
			new float[]{1f, 1f, 0},
			new float[]{1f, 1f, 1.25f},
			new bool[]{true, true, false}
			,-1
		);
		spawnItemData[16].movement[1] = new MovementDef
		(
			new Vector3[]{new Vector3(1.5f, 0, 5f), new Vector3(1, 0, 3.5f),  new Vector3(0, 0, 0.35f)},
			new float[]{1f, 1f, 0},
			new float[]{1f, 1f, 1.25f},
			new bool[]{true, true, false}
			,-1
		);
		spawnItemData[16].movement[2] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 4f), new Vector3(0, 0, 0.35f)},
			new float[]{1.0f, 0f},
			new float[]{1.0f, 1.25f},
			new bool[]{true, false}
			,-1
		);
		spawnItemData[16].movement[3] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 0)},
			new float[1],
			new float[]{1.0f},
			new bool[1]
			,-1
		);

		spawnItemData[17].SetGeneral(17, "Ogre", E.SpawnTypes.Enemy, "Enemy_17", true);
		spawnItemData[17].weakness = 2;
		// The fourth SetAttribs value is 0.05 here. Elsewhere it is 0, 1 or 2.
		spawnItemData[17].SetAttribs(1500.0f, 12.0f, 1.25f, 0.05f, 2.0f, 0.0f);
		spawnItemData[17].SetAbilities(0.3f, 0.0f, 0.0f, 0.0f, 50.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[17].SetLoot(86.0f, 62.0f, 0.2f);
		spawnItemData[17].appearsIn = new int[]{5};
		spawnItemData[17].deathColor = E.Colors.Grey;
		
		spawnItemData[18].SetGeneral(18, "Dark Knight", E.SpawnTypes.Enemy, "Enemy_18", true);
		spawnItemData[18].SetAttribs(2000.0f, 9.0f, 1.0f, 0.0f, 2.5f, 0.035f);
		spawnItemData[18].SetAbilities(0.5f, 0.0f, 0.0f, 0.0f, 25.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[18].SetLoot(114.0f, 89.0f, 0.19f);
		spawnItemData[18].appearsIn = new int[]{4, 5};
		spawnItemData[18].deathColor = E.Colors.DarkPurple;
		
		spawnItemData[19].SetGeneral(19, "Dragon", E.SpawnTypes.Enemy, "Enemy_19", true);
		spawnItemData[19].SetAttribs(2500.0f, 6.0f, 0.6f, 1.0f, 1.5f, 0.085f);
		spawnItemData[19].SetAbilities(0.3f, 0.3f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[19].SetLoot(143.0f, 102.0f, 0.2f);
		spawnItemData[19].appearsIn = new int[]{4, 5};
		spawnItemData[19].deathColor = E.Colors.Red;
		spawnItemData[19].projDamData = new DamageDef(null, 5.0f, 0, new float[1], true, 5.0f, new float[1], string.Empty, null);
		spawnItemData[19].projPrefab = "Proj_Fireball";
		
		// Three MovementDefs. The first two start mirrored at x -1.5 and 1.5, z 4.5, and both end
		// at (0,0,0.35).
		spawnItemData[19].movement = new MovementDef[3];
		spawnItemData[19].movement[0] = new MovementDef
		(
			new Vector3[]{new Vector3(-1.5f, 0, 4.5f), new Vector3(0, 0, 0.35f)},
			new float[]{1.0f, 0f},
			new float[]{1.0f, 1.25f},
			new bool[]{true, false}
			,-1
		);
		spawnItemData[19].movement[1] = new MovementDef
		(
			new Vector3[]{new Vector3(1.5f, 0, 4.5f), new Vector3(0, 0, 0.35f)},
			new float[]{1.0f, 0f},
			new float[]{1.0f, 1.25f},
			new bool[]{true, false}
			,-1
		);
		spawnItemData[19].movement[2] = new MovementDef
		(
			new Vector3[]{new Vector3(0, 0, 0)},
			new float[1],
			new float[]{1.0f},
			new bool[1]
			,-1
		);
		
		// Slots 20 to 25 share one pattern: the conditions (true, true, true, false),
		// spawn-on-death lists, three collect items with chances {5, 2, 2}, and a single appearsIn
		// value. Across the six slots, appearsIn runs from 0 to 5 in order.
		spawnItemData[20].SetGeneral(20, "Goblin King", E.SpawnTypes.Enemy, "Enemy_20", true);
		spawnItemData[20].weakness = -1;
		spawnItemData[20].SetConditions(true, true, true, false);
		spawnItemData[20].SetAttribs(500.0f, 6.0f, 2.0f, 0.0f, 2.0f, 0.0f);
		spawnItemData[20].SetAbilities(0.3f, 0.5f, 0.0f, 0.0f, 50.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[20].SetLoot(20.0f, 35.0f, 0.5f);
		// These are plain integers, so they can name slots 31, 32 and 35, which are configured
		// further down. Each ID pairs by position with the chance array on the next line, 31 with
		// 40, 32 with 10 and 35 with 10, so keep the two arrays the same length.
		spawnItemData[20].spawnOnDeathIDs = new int[]{31, 32, 35};
		spawnItemData[20].spawnOnDeathChances = new int[]{40, 10, 10};
		
		// projPrefab is set here without a projDamData. In this table, projDamData appears only on
		// slots 7, 9, 11, 16 and 19.
		spawnItemData[20].projPrefab = "Proj_Rock";
		spawnItemData[20].appearsIn = new int[]{0};
		// Three CollectItemDefs, paired by position with collectItemChances. For slots 20 to 25
		// the first item is Gold and the next two are HP and MP, whose third argument grows from
		// 10 to 30 across the slots.
		spawnItemData[20].collectItems = new CollectItemDef[]
		{
			new CollectItemDef(E.CollectItemTypes.Gold, 1, 0),
			new CollectItemDef(E.CollectItemTypes.HP, 1, 10),
			new CollectItemDef(E.CollectItemTypes.MP, 1, 10)
		};
		spawnItemData[20].collectItemChances = new int[]{5, 2, 2};
		// collectItemTimes is 2 for slots 20 to 24, 3 for slot 25, and between 3 and 7 for the
		// entries with rarity 2.
		spawnItemData[20].collectItemTimes = 2;
		
		spawnItemData[21].SetGeneral(21, "Mo Bat", E.SpawnTypes.Enemy, "Enemy_21", true);
		spawnItemData[21].weakness = -1;
		spawnItemData[21].SetConditions(true, true, true, false);
		spawnItemData[21].SetAttribs(2000.0f, 8.0f, 2.0f, 0.0f, 2.0f, 0.0f);
		spawnItemData[21].SetAbilities(0.3f, 0.3f, 1f, 0f, 0f, 100f, 0f, 0f, 0f);
		spawnItemData[21].SetLoot(57.0f, 100.0f, 0.5f);
		spawnItemData[21].spawnOnDeathIDs = new int[]{32, 35};
		spawnItemData[21].spawnOnDeathChances = new int[]{40, 25};
		spawnItemData[21].projPrefab = "Proj_AcidSpit";
		spawnItemData[21].appearsIn = new int[]{1};
		spawnItemData[21].collectItems = new CollectItemDef[]
		{
			new CollectItemDef(E.CollectItemTypes.Gold, 1, 0),
			new CollectItemDef(E.CollectItemTypes.HP, 1, 10),
			new CollectItemDef(E.CollectItemTypes.MP, 1, 10)
		};
		spawnItemData[21].collectItemChances = new int[]{5, 2, 2};
		spawnItemData[21].collectItemTimes = 2;
		
		spawnItemData[22].SetGeneral(22, "Ooze Queen", E.SpawnTypes.Enemy, "Enemy_22", true);
		spawnItemData[22].weakness = 2;
		spawnItemData[22].SetConditions(true, true, true, false);
		spawnItemData[22].SetAttribs(5000.0f, 10.0f, 2.0f, 0.0f, 2.0f, 0.0f);
		spawnItemData[22].SetAbilities(0.4f, 0f, 0f, 25f, 0f, 0f, 0f, 60f, 1f);
		// The third SetLoot value for slots 20 to 25 goes 0.5, 0.5, 1, 2, 3 and 4. Entries with
		// rarity 2 and the Item entries use 0.
		spawnItemData[22].SetLoot(114.0f, 200.0f, 1.0f);
		spawnItemData[22].spawnOnDeathIDs = new int[]{35, 36};
		spawnItemData[22].spawnOnDeathChances = new int[]{50, 30};
		spawnItemData[22].appearsIn = new int[]{2};
		spawnItemData[22].collectItems = new CollectItemDef[]
		{
			new CollectItemDef(E.CollectItemTypes.Gold, 1, 0),
			new CollectItemDef(E.CollectItemTypes.HP, 1, 10),
			new CollectItemDef(E.CollectItemTypes.MP, 1, 10)
		};
		spawnItemData[22].collectItemChances = new int[]{5, 2, 2};
		spawnItemData[22].collectItemTimes = 2;

		spawnItemData[23].SetGeneral(23, "Swamp Monster", E.SpawnTypes.Enemy, "Enemy_23", true);
		spawnItemData[23].weakness = -1;
		spawnItemData[23].SetConditions(true, true, true, false);
		spawnItemData[23].SetAttribs(10000.0f, 12.0f, 2.0f, 0.0f, 2.0f, 0.0f);
		spawnItemData[23].SetAbilities(0.5f, 0.3f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
		spawnItemData[23].SetLoot(286.0f, 500.0f, 2.0f);
		spawnItemData[23].spawnOnDeathIDs = new int[]{36, 37};
		spawnItemData[23].spawnOnDeathChances = new int[]{50, 10};
		spawnItemData[23].projPrefab = "Proj_MudFling";
		spawnItemData[23].appearsIn = new int[]{3};
		spawnItemData[23].collectItems = new CollectItemDef[]
		{
			new CollectItemDef(E.CollectItemTypes.Gold, 1, 0),
			new CollectItemDef(E.CollectItemTypes.HP, 1, 15),
			new CollectItemDef(E.CollectItemTypes.MP, 1, 15)
		};
		spawnItemData[23].collectItemChances = new int[]{5, 2, 2};
		spawnItemData[23].collectItemTimes = 2;
		
		spawnItemData[24].SetGeneral(24, "Demon Knight", E.SpawnTypes.Enemy, "Enemy_24", true);
		spawnItemData[24].weakness = -1;
		spawnItemData[24].SetConditions(true, true, true, false);
		spawnItemData[24].SetAttribs(20000.0f, 14.0f, 2.0f, 0.0f, 2.0f, 0.0f);
		spawnItemData[24].SetAbilities(0.5f, 0.7f, 3f, 50f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[24].SetLoot(571.0f, 1000.0f, 3.0f);
		spawnItemData[24].spawnOnDeathIDs = new int[]{37, 38};
		spawnItemData[24].spawnOnDeathChances = new int[]{50, 20};
		spawnItemData[24].projPrefab = "Proj_Slice";
		spawnItemData[24].appearsIn = new int[]{4};
		spawnItemData[24].collectItems = new CollectItemDef[]
		{
			new CollectItemDef(E.CollectItemTypes.Gold, 1, 0),
			new CollectItemDef(E.CollectItemTypes.HP, 1, 20),
			new CollectItemDef(E.CollectItemTypes.MP, 1, 20)
		};
		spawnItemData[24].collectItemChances = new int[]{5, 2, 2};
		spawnItemData[24].collectItemTimes = 2;
		
		spawnItemData[25].SetGeneral(25, "Lich", E.SpawnTypes.Enemy, "Enemy_25", true);
		spawnItemData[25].weakness = -1;
		spawnItemData[25].SetConditions(true, true, true, false);
		spawnItemData[25].SetAttribs(50000.0f, 16.0f, 2.0f, 0.0f, 2.0f, 0.0f);
		spawnItemData[25].SetAbilities(0.7f, 0.5f, 1f, 0f, 0f, 0f, 0f, 0f, 1f);
		spawnItemData[25].SetLoot(1429.0f, 2500.0f, 4.0f);
		// The shortest spawn-on-death list, with one ID and one chance, which still keeps the two
		// arrays parallel.
		spawnItemData[25].spawnOnDeathIDs = new int[]{38};
		spawnItemData[25].spawnOnDeathChances = new int[]{50};
		spawnItemData[25].projPrefab = "Proj_Fireball";
		spawnItemData[25].appearsIn = new int[]{5};
		spawnItemData[25].collectItems = new CollectItemDef[]
		{
			new CollectItemDef(E.CollectItemTypes.Gold, 1, 0),
			new CollectItemDef(E.CollectItemTypes.HP, 1, 30),
			new CollectItemDef(E.CollectItemTypes.MP, 1, 30)
		};
		spawnItemData[25].collectItemChances = new int[]{5, 2, 2};
		spawnItemData[25].collectItemTimes = 3;
		
		//RARE

		spawnItemData[26].SetGeneral(26, "Golden Pigeon", E.SpawnTypes.Enemy, "Enemy_26", true);
		// Slots 26 to 30 and 39 form a group: rarity 2, a third SetLoot value of 0, bonus loot
		// lists, and a collectItems array whose first slot is null.
		spawnItemData[26].SetAttribs(50.0f, 1.0f, 1.0f, 0.0f, 3.0f, 0.01f);
		spawnItemData[26].SetAbilities(0.0f, 0.25f, 0.0f, 0.0f, 0.0f, 0f, 1f, 20f, 0f);
		spawnItemData[26].SetLoot(10.0f, 25.0f, 0.0f);
		spawnItemData[26].deathSprites = new int[]{6, 7};
		// Bonus loot IDs pair by position with bonusLootDropChances. Here 17 goes with 25, 0 with
		// 10, 18 with 25, 2 with 10 and 4 with 2, and every pair in the table has matching
		// lengths.
		spawnItemData[26].bonusLootDropIDs = new int[]{17, 0, 18, 2, 4};
		spawnItemData[26].bonusLootDropChances = new int[]{25, 10, 25, 10, 2};
		spawnItemData[26].appearsIn = new int[]{0};
		spawnItemData[26].rarity = 2;
		// The first slot is null rather than a Gold item. The chance array below still holds three
		// values, one for each slot including the null one.
		spawnItemData[26].collectItems = new CollectItemDef[]
		{
			null,
			new CollectItemDef(E.CollectItemTypes.HP, 1, 10),
			new CollectItemDef(E.CollectItemTypes.MP, 1, 10)
		};
		spawnItemData[26].collectItemChances = new int[]{2, 2, 2};
		spawnItemData[26].collectItemTimes = 3;
		
		spawnItemData[27].SetGeneral(27, "Were Rabbit", E.SpawnTypes.Enemy, "Enemy_27", true);
		spawnItemData[27].SetAttribs(250.0f, 4.0f, 1.0f, 0.0f, 2.5f, 0.01f);
		spawnItemData[27].SetAbilities(0.0f, 0f, 0.0f, 0.0f, 15.0f, 0f, 0f, 0f, 0f);
		spawnItemData[27].SetLoot(50.0f, 125f, 0.0f);
		// A list may include -1 as an ID. It is paired with a chance like any other entry, here 5.
		spawnItemData[27].bonusLootDropIDs = new int[]{17, 0, 18, 2, -1};
		spawnItemData[27].bonusLootDropChances = new int[]{5, 2, 5, 2, 5};
		spawnItemData[27].appearsIn = new int[]{1};
		spawnItemData[27].rarity = 2;
		spawnItemData[27].collectItems = new CollectItemDef[]
		{
			null,
			new CollectItemDef(E.CollectItemTypes.HP, 1, 10),
			new CollectItemDef(E.CollectItemTypes.MP, 1, 10)
		};
		spawnItemData[27].collectItemChances = new int[]{2, 2, 2};
		spawnItemData[27].collectItemTimes = 3;
		
		spawnItemData[28].SetGeneral(28, "White Sasquatch", E.SpawnTypes.Enemy, "Enemy_28", true);
		spawnItemData[28].SetAttribs(750.0f, 14.0f, 1.75f, 0.0f, 2.0f, 0.04f);
		spawnItemData[28].SetAbilities(0.2f, 0f, 0.0f, 0.0f, 0.0f, 0f, 0f, 0f, 1f);
		spawnItemData[28].SetLoot(100.0f, 375f, 0.0f);
		// IDs may repeat: 2 appears at positions 1 and 3, paired with chances 5 and 10
		// respectively.
		spawnItemData[28].bonusLootDropIDs = new int[]{0, 2, 1, 2, -1};
		spawnItemData[28].bonusLootDropChances = new int[]{5, 5, 10, 10, 5};
		spawnItemData[28].appearsIn = new int[]{2};
		spawnItemData[28].rarity = 2;
		spawnItemData[28].collectItems = new CollectItemDef[]
		{
			null,
			new CollectItemDef(E.CollectItemTypes.HP, 1, 10),
			new CollectItemDef(E.CollectItemTypes.MP, 1, 10)
		};
		spawnItemData[28].collectItemChances = new int[]{2, 2, 2};
		spawnItemData[28].collectItemTimes = 3;
		
		spawnItemData[29].SetGeneral(29, "Mutant Frog", E.SpawnTypes.Enemy, "Enemy_29", true);
		spawnItemData[29].SetAttribs(650.0f, 8.0f, 0.75f, 2.0f, 2.75f, 0.02f);
		spawnItemData[29].SetAbilities(0.0f, 0.0f, 0.0f, 100.0f, 0.0f, 0f, 0f, 0f, 0f);
		spawnItemData[29].SetLoot(200.0f, 500.0f, 0.0f);
		spawnItemData[29].deathSprites = new int[]{1, 2};
		spawnItemData[29].bonusLootDropIDs = new int[]{19, 1, 3, -1};
		spawnItemData[29].bonusLootDropChances = new int[]{2, 2, 2, 2};
		spawnItemData[29].appearsIn = new int[]{3};
		spawnItemData[29].rarity = 2;
		spawnItemData[29].collectItems = new CollectItemDef[]
		{
			null,
			new CollectItemDef(E.CollectItemTypes.HP, 1, 10),
			new CollectItemDef(E.CollectItemTypes.MP, 1, 10)
		};
		// From slot 29 on, the chance for the null first slot drops from 2 to 1.
		spawnItemData[29].collectItemChances = new int[]{1, 2, 2};
		spawnItemData[29].collectItemTimes = 3;
		
		spawnItemData[30].SetGeneral(30, "Flying Books", E.SpawnTypes.Enemy, "Enemy_30", true);
		spawnItemData[30].SetAttribs(500.0f, 6.0f, 0.5f, 0.0f, 3.75f, 0.0f);
		spawnItemData[30].SetAbilities(0.0f, 0.85f, 2f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
		spawnItemData[30].SetLoot(350.0f, 750.0f, 0.0f);
		spawnItemData[30].bonusLootDropIDs = new int[]{2, 3, 4, -1};
		spawnItemData[30].bonusLootDropChances = new int[]{4, 3, 1, 2};
		spawnItemData[30].appearsIn = new int[]{4};
		spawnItemData[30].rarity = 2;
		spawnItemData[30].collectItems = new CollectItemDef[]
		{
			null,
			new CollectItemDef(E.CollectItemTypes.HP, 1, 15),
			new CollectItemDef(E.CollectItemTypes.MP, 1, 15)
		};
		spawnItemData[30].collectItemChances = new int[]{1, 2, 2};
		spawnItemData[30].collectItemTimes = 5;
		
		// Slot 39 sits with the rarity-2 group even though its index falls between the Item slots
		// 38 and the Enemy slots 40 to 42.
		spawnItemData[39].SetGeneral(39, "Demon Cherub", E.SpawnTypes.Enemy, "Enemy_30", true);
		spawnItemData[39].SetAttribs(3000.0f, 18.0f, 1.25f, 2.0f, 2.0f, 0.01f);
		spawnItemData[39].SetAbilities(0.0f, 0.0f, 0.0f, 0f, 25.0f, 25f, 0f, 20f, 0f);
		spawnItemData[39].SetLoot(600.0f, 1500.0f, 0.0f);
		spawnItemData[39].bonusLootDropIDs = new int[]{4, 11, -1};
		spawnItemData[39].bonusLootDropChances = new int[]{3, 4, 3};
		spawnItemData[39].appearsIn = new int[]{5};
		spawnItemData[39].rarity = 2;
		spawnItemData[39].collectItems = new CollectItemDef[]
		{
			null,
			new CollectItemDef(E.CollectItemTypes.HP, 1, 20),
			new CollectItemDef(E.CollectItemTypes.MP, 1, 20)
		};
		spawnItemData[39].collectItemChances = new int[]{1, 2, 2};
		spawnItemData[39].collectItemTimes = 7;



		//ITEMS

		spawnItemData[31].SetGeneral(31, "Gold Pouch", E.SpawnTypes.Item, "Enemy_31", false);
		// Slots 31 to 38 and 53 share E.SpawnTypes.Item, these conditions and identical
		// SetAttribs. They set no appearsIn, no abilities and no movement, so those keep their
		// default state.
		spawnItemData[31].SetConditions(false, true, false, true);
		spawnItemData[31].SetAttribs(1.0f, 0.0f, 0.0f, 0.0f, 2.0f, 0.0f);
		// Gold Pouch and Gold Bag put their value in the second SetLoot argument, 50 and 250. XP
		// Pouch and XP Bag put theirs in the first, 25 and 125.
		spawnItemData[31].SetLoot(0.0f, 50.0f, 0.0f);
		// soundDeath is set only on the Item entries. Pouches use PlayerPickUpPouch or
		// PlayerPickUpXP, and chests use PlayerPickUpChest.
		spawnItemData[31].soundDeath = E.SoundList.PlayerPickUpPouch;
		
		spawnItemData[32].SetGeneral(32, "Gold Bag", E.SpawnTypes.Item, "Enemy_32", false);
		spawnItemData[32].SetConditions(false, true, false, true);
		spawnItemData[32].SetAttribs(1.0f, 0.0f, 0.0f, 0.0f, 2.0f, 0.0f);
		spawnItemData[32].SetLoot(0.0f, 250.0f, 0.0f);
		spawnItemData[32].soundDeath = E.SoundList.PlayerPickUpPouch;
		
		spawnItemData[33].SetGeneral(33, "XP Pouch", E.SpawnTypes.Item, "Enemy_33", false);
		spawnItemData[33].SetConditions(false, true, false, true);
		spawnItemData[33].SetAttribs(1.0f, 0.0f, 0.0f, 0.0f, 2.0f, 0.0f);
		spawnItemData[33].SetLoot(25.0f, 0.0f, 0.0f);
		spawnItemData[33].soundDeath = E.SoundList.PlayerPickUpXP;
		
		spawnItemData[34].SetGeneral(34, "XP Bag", E.SpawnTypes.Item, "Enemy_34", false);
		spawnItemData[34].SetConditions(false, true, false, true);
		spawnItemData[34].SetAttribs(1.0f, 0.0f, 0.0f, 0.0f, 2.0f, 0.0f);
		spawnItemData[34].SetLoot(125.0f, 0.0f, 0.0f);
		spawnItemData[34].soundDeath = E.SoundList.PlayerPickUpXP;
		
		spawnItemData[35].SetGeneral(35, "Bronze Chest", E.SpawnTypes.Item, "Enemy_35", false);
		spawnItemData[35].SetConditions(false, true, false, true);
		spawnItemData[35].SetAttribs(1.0f, 0.0f, 0.0f, 0.0f, 2.0f, 0.0f);
		// The chest and pouch items from 35 onward call no SetLoot. They give only
		// bonusLootDropIDs with equal-length chance lists, three entries here with a chance of 40
		// each.
		spawnItemData[35].bonusLootDropIDs = new int[]{0, 2, 20};
		spawnItemData[35].bonusLootDropChances = new int[]{40, 40, 40};
		spawnItemData[35].soundDeath = E.SoundList.PlayerPickUpChest;
		
		spawnItemData[36].SetGeneral(36, "Silver Chest", E.SpawnTypes.Item, "Enemy_36", false);
		spawnItemData[36].SetConditions(false, true, false, true);
		spawnItemData[36].SetAttribs(1.0f, 0.0f, 0.0f, 0.0f, 2.0f, 0.0f);
		// The longest list, ten IDs, leaves out 4 and pairs each with its chance by position. For
		// example, 1 goes with 30 and 5 with 20.
		spawnItemData[36].bonusLootDropIDs = new int[]{0, 1, 2, 3, 5, 6, 7, 8, 9, 10};
		spawnItemData[36].bonusLootDropChances = new int[]{10, 30, 10, 30, 20, 20, 20, 20, 20, 20};
		spawnItemData[36].soundDeath = E.SoundList.PlayerPickUpChest;
		
		spawnItemData[37].SetGeneral(37, "Gold Chest", E.SpawnTypes.Item, "Enemy_37", false);
		spawnItemData[37].SetConditions(false, true, false, true);
		spawnItemData[37].SetAttribs(1.0f, 0.0f, 0.0f, 0.0f, 2.0f, 0.0f);
		spawnItemData[37].bonusLootDropIDs = new int[]{1, 3, 4};
		spawnItemData[37].bonusLootDropChances = new int[]{30, 30, 30};
		spawnItemData[37].soundDeath = E.SoundList.PlayerPickUpChest;
		
		spawnItemData[38].SetGeneral(38, "Epic Chest", E.SpawnTypes.Item, "Enemy_38", false);
		spawnItemData[38].SetConditions(false, true, false, true);
		spawnItemData[38].SetAttribs(1.0f, 0.0f, 0.0f, 0.0f, 2.0f, 0.0f);
		spawnItemData[38].bonusLootDropIDs = new int[]{11, 12, 14, 15, 21};
		spawnItemData[38].bonusLootDropChances = new int[]{5, 5, 5, 5, 5};
		spawnItemData[38].soundDeath = E.SoundList.PlayerPickUpChest;

		spawnItemData[53].SetGeneral(53, "Item Pouch", E.SpawnTypes.Item, "Enemy_53", false);
		spawnItemData[53].SetConditions(false, true, false, true);
		spawnItemData[53].SetAttribs(1.0f, 0.0f, 0.0f, 0.0f, 2.0f, 0.0f);
		// Slot 53 comes after the other items but follows the chest pattern, with IDs 17, 18 and
		// 20 at chances 3, 3 and 1.
		spawnItemData[53].bonusLootDropIDs = new int[]{17, 18, 20};
		spawnItemData[53].bonusLootDropChances = new int[]{3, 3, 1};
		spawnItemData[53].soundDeath = E.SoundList.PlayerPickUpChest;
	
		// Must run after every slot has been configured, because it reads each entry's attributes
		// and abilities back. Placed earlier, it would build damData from the pre-setter state. It
		// replaces any damData an entry might have set above.
		for(int i = 0; i < spawnItemData.Length; i++)
		{
			// Builds a fresh DamageDef per slot from GetAttribDamage and a six-element effects
			// array in this order: MBurn, Poison, Stun, Blind, Steal, Slow. The boolean is false
			// and the second float is 4, and null is passed where projectile definitions pass
			// their second float array.
			spawnItemData[i].damData = new DamageDef(
				null,
				spawnItemData[i].GetAttribDamage(),
				0,
				new float[]
					{
						spawnItemData[i].GetAbilityMBurn(),
						spawnItemData[i].GetAbilityPoison(),
						spawnItemData[i].GetAbilityStun(),
						spawnItemData[i].GetAbilityBlind(),
						spawnItemData[i].GetAbilitySteal(),
						spawnItemData[i].GetAbilitySlow()
					},
				false,
				4.0f,
				null, 
				string.Empty,
				null
			);
			// Writes each getter's value into the effects slot that matches the order used above:
			// Blind at 3, MBurn at 0, Poison at 1, Slow at 5, Steal at 4 and Stun at 2. Changing
			// the array order above means changing these indices to match.
			spawnItemData[i].damData.effects[3] = spawnItemData[i].GetAbilityBlind();
			spawnItemData[i].damData.effects[0] = spawnItemData[i].GetAbilityMBurn();
			spawnItemData[i].damData.effects[1] = spawnItemData[i].GetAbilityPoison();
			spawnItemData[i].damData.effects[5] = spawnItemData[i].GetAbilitySlow();
			spawnItemData[i].damData.effects[4] = spawnItemData[i].GetAbilitySteal();
			spawnItemData[i].damData.effects[2] = spawnItemData[i].GetAbilityStun();
		}
	}
}
