/*
 * Builds a fixed catalogue of 77 usable item definitions and derives a display order from it, all
 * inside the constructor. Every array slot is first filled with a fresh UseItemDef whose id equals
 * its index. Each entry then gets its text, five SetProps numbers and per-item fields. Finally,
 * the entries whose enabled flag is true are collected into sortedItems, ordered by costType and
 * then sortVal. Both collections are plain public fields, so the catalogue is only complete once
 * the constructor returns, and any later writes by other code show in both.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Nothing here is static, so every instance builds its own separate set of UseItemDef objects and
/// its own sorted list; two instances never share a definition.
/// </summary>
public class UseItemData
{
	/// <summary>
	/// Indexed by item id. The size 77 must be one more than the highest index written below,
	/// because every slot from 0 to 76 is assigned explicitly. An index past the end throws
	/// IndexOutOfRangeException while the object is being built, so adding an item means raising
	/// this size and adding its block.
	/// </summary>
	public UseItemDef[] useItemData = new UseItemDef[ 77 ];
	/// <summary>
	/// Holds references to the same UseItemDef objects as useItemData, not copies, so a change made
	/// through either collection shows in both. It is filled only at the end of the constructor,
	/// and disabled entries appear only in useItemData.
	/// </summary>
	public List<UseItemDef> sortedItems = new List<UseItemDef>();
	
	public UseItemData()
	{
		// Creating every definition before any field is set means no slot is ever null. It also
		// ties id to the array position, so useItemData[ def.id ] returns the very object def
		// refers to.
		for( int i = 0; i < useItemData.Length; i++ )
		{
			useItemData[ i ] = new UseItemDef();
			useItemData[ i ].id = i;
		}
		
		// Each block sets name and desc and passes five numbers to SetProps; any field a block
		// does not assign keeps whatever value UseItemDef itself starts with. A desc containing
		// the [value] token keeps that token as written, since nothing in this class replaces it.
		useItemData[ 0 ].name = "HP Potion";
		useItemData[ 0 ].desc = "Restores [value] HP.";
		useItemData[ 0 ].SetProps( 2f, 100f, 15f, 25f, 0f );
		// useFXPrefab is a plain string. Nothing in this class checks it against any asset, and
		// entries that never assign it keep UseItemDef's starting value.
		useItemData[ 0 ].useFXPrefab = "fxHeal";
		useItemData[ 0 ].sortVal = 20;

		useItemData[ 1 ].name = "Warrior's Drink";
		useItemData[ 1 ].desc = "Restores [value] HP.";
		useItemData[ 1 ].SetProps( 3f, 500f, 20f, 100f, 0f );
		useItemData[ 1 ].useFXPrefab = "fxHeal";
		useItemData[ 1 ].sortVal = 30;
		
		useItemData[ 2 ].name = "Mana Pot";
		useItemData[ 2 ].desc = "Restores [value] Mana.";
		useItemData[ 2 ].SetProps( 2f, 100f, 15f, 25f, 0f );
		useItemData[ 2 ].useFXPrefab = "fxMana";
		useItemData[ 2 ].sortVal = 60;
		
		useItemData[ 3 ].name = "Mage's Juice";
		useItemData[ 3 ].desc = "Restores [value] Mana.";
		useItemData[ 3 ].SetProps( 3f, 500f, 20f, 50f, 0f );
		useItemData[ 3 ].useFXPrefab = "fxMana";
		useItemData[ 3 ].sortVal = 70;
		
		useItemData[ 4 ].name = "Elixir";
		useItemData[ 4 ].desc = "Restores [value] HP and Mana.";
		useItemData[ 4 ].SetProps( 5f, 2500f, 45f, 100f, 0f );
		useItemData[ 4 ].useFXPrefab = "fxBuff";
		useItemData[ 4 ].canBeDuped = false;
		useItemData[ 4 ].sortVal = 100;
		
		useItemData[ 5 ].name = "Grind Stone";
		useItemData[ 5 ].desc = "Boosts damage for a short time.";
		useItemData[ 5 ].SetProps( 3f, 100f, 15f, 0.25f, 10f );
		useItemData[ 5 ].useFXPrefab = "fxBeams";
		useItemData[ 5 ].sortVal = 190;
		
		useItemData[ 6 ].name = "Armor Polish";
		useItemData[ 6 ].desc = "Boosts defense for a short time.";
		useItemData[ 6 ].SetProps( 2f, 50f, 15f, 0.25f, 10f );
		useItemData[ 6 ].useFXPrefab = "fxBeams";
		useItemData[ 6 ].sortVal = 130;
		
		useItemData[ 7 ].name = "NRG Drink";
		useItemData[ 7 ].desc = "Boosts move and attack speed temporarily.";
		useItemData[ 7 ].SetProps( 2f, 50f, 15f, 0.25f, 10f );
		useItemData[ 7 ].useFXPrefab = "fxBeams";
		useItemData[ 7 ].sortVal = 150;
		
		useItemData[ 8 ].name = "Smoke Bomb";
		useItemData[ 8 ].desc = "Boosts dodge for a short time.";
		useItemData[ 8 ].SetProps( 3f, 100f, 15f, 50f, 10f );
		useItemData[ 8 ].sortVal = 210;
		
		useItemData[ 9 ].name = "Clover Cookie";
		useItemData[ 9 ].desc = "Boosts luck for a short time.";
		useItemData[ 9 ].SetProps( 2f, 50f, 5f, 25f, 10f );
		useItemData[ 9 ].useFXPrefab = "fxBeams";
		useItemData[ 9 ].sortVal = 140;
		
		useItemData[ 10 ].name = "Hourglass";
		useItemData[ 10 ].desc = "Slows all enemies for a short time.";
		useItemData[ 10 ].SetProps( 3f, 100f, 15f, 0f, 10f );
		useItemData[ 10 ].useFXPrefab = "fxBeams";
		useItemData[ 10 ].sortVal = 200;
		
		useItemData[ 11 ].name = "Star Chunk";
		useItemData[ 11 ].desc = "Summons the comets from above.";
		useItemData[ 11 ].SetProps( 4f, 2500f, 15f, 500f, 0f );
		useItemData[ 11 ].useFXPrefab = "fxBeamsGold";
		useItemData[ 11 ].canBeDuped = false;
		useItemData[ 11 ].sortVal = 300;
		
		useItemData[ 12 ].name = "Tasty Bait";
		useItemData[ 12 ].desc = "Lures a rare monster.";
		useItemData[ 12 ].SetProps( 4f, 1000f, 60f, 1f, 0f );
		useItemData[ 12 ].useFXPrefab = "fxBeamsPurple";
		useItemData[ 12 ].canBeDuped = false;
		useItemData[ 12 ].sortVal = 370;
		
		useItemData[ 13 ].name = "Magic Accordian";
		useItemData[ 13 ].desc = "Whisks you away to a secret area. Mysterious!";
		useItemData[ 13 ].SetProps( 5f, 5000f, 60f, 1f, 0f );
		// Setting enabled to false leaves the entry in useItemData, still reachable by its id, but
		// keeps it out of sortedItems when that list is built at the end of the constructor.
		useItemData[ 13 ].enabled = false;
		useItemData[ 13 ].canBeDuped = false;
		useItemData[ 13 ].sortVal = 380;
		
		useItemData[ 14 ].name = "Holy Gel";
		useItemData[ 14 ].desc = "Grants invincibility for a short time.";
		useItemData[ 14 ].SetProps( 4f, 1000f, 60f, 0f, 5f );
		useItemData[ 14 ].useFXPrefab = "fxBeamsGold";
		useItemData[ 14 ].sortVal = 220;
		
		useItemData[ 15 ].name = "Funky Mushroom";
		useItemData[ 15 ].desc = "Om nom nom... urgh, I feel kinda funny.";
		useItemData[ 15 ].SetProps( 3f, 500f, 30f, 0f, 15f );
		useItemData[ 15 ].useFXPrefab = "fxBeamsPurple";
		useItemData[ 15 ].sortVal = 180;
		
		useItemData[ 16 ].name = "Antidote";
		useItemData[ 16 ].desc = "Removes a status ailment.";
		useItemData[ 16 ].SetProps( 1f, 25f, 5f, 1f, 0f );
		useItemData[ 16 ].useFXPrefab = "fxBeams";
		useItemData[ 16 ].sortVal = 125;
		
		useItemData[ 17 ].name = "HP Vial";
		useItemData[ 17 ].desc = "Restores [value] HP.";
		useItemData[ 17 ].SetProps( 1f, 10f, 10f, 10f, 0f );
		useItemData[ 17 ].useFXPrefab = "fxHeal";
		useItemData[ 17 ].sortVal = 10;
		
		useItemData[ 18 ].name = "Mana Vial";
		useItemData[ 18 ].desc = "Restores [value] Mana.";
		useItemData[ 18 ].SetProps( 1f, 10f, 10f, 10f, 0f );
		useItemData[ 18 ].useFXPrefab = "fxMana";
		useItemData[ 18 ].sortVal = 50;
		
		useItemData[ 19 ].name = "Shuriken";
		useItemData[ 19 ].desc = "Tosses a shuriken. Pow!";
		useItemData[ 19 ].SetProps( 4f, 500f, 5f, 500f, 2f );
		useItemData[ 19 ].useFXPrefab = "fxBurst";
		useItemData[ 19 ].sortVal = 330;
		
		useItemData[ 20 ].name = "Bomb";
		useItemData[ 20 ].desc = "Tosses a bomb. Boom!";
		useItemData[ 20 ].SetProps( 4f, 100f, 2f, 100f, 0f );
		useItemData[ 20 ].sortVal = 260;
		
		useItemData[ 21 ].name = "Skill Point Pot";
		useItemData[ 21 ].desc = "Increases Skill Points by 1.";
		useItemData[ 21 ].SetProps( 5f, 500f, 5f, 1f, 0f );
		useItemData[ 21 ].useFXPrefab = "fxBeamsGold";
		// costType is the first sort key for sortedItems. An entry given 1 lands after every entry
		// with 0 or -1, no matter how small its sortVal is.
		useItemData[ 21 ].costType = 1;
		useItemData[ 21 ].canBeDuped = false;
		useItemData[ 21 ].sortVal = 390;
		
		useItemData[ 22 ].name = "Magical Apple";
		useItemData[ 22 ].desc = "Restores [value] HP or Mana, whichever is lower.";
		useItemData[ 22 ].SetProps( 4f, 3500f, 30f, 200f, 0f );
		useItemData[ 22 ].useFXPrefab = "fxBuff";
		useItemData[ 22 ].canBeDuped = false;
		useItemData[ 22 ].sortVal = 110;
		
		useItemData[ 23 ].name = "Mega Bomb";
		useItemData[ 23 ].desc = "Tosses a larger bomb. Mega-boom!";
		useItemData[ 23 ].SetProps( 4f, 1000f, 10f, 500f, 0f );
		useItemData[ 23 ].sortVal = 280;
		
		useItemData[ 24 ].name = "Doom Skull";
		useItemData[ 24 ].desc = "A wave of dark, magical skulls of doom that obliterates your enemies.";
		useItemData[ 24 ].SetProps( 5f, 150f, 30f, 2500f, 0f );
		useItemData[ 24 ].costType = 1;
		useItemData[ 24 ].canBeDuped = false;
		// This sortVal of 320 is also given to Snowball at index 25. The order between the two is
		// settled by costType first, and then by array position, as described at the final sort.
		useItemData[ 24 ].sortVal = 320;
		
		useItemData[ 25 ].name = "Snowball";
		useItemData[ 25 ].desc = "Fires a frosty projectile at a random foe. Splat!";
		useItemData[ 25 ].SetProps( 1f, 25f, 1f, 50f, 0f );
		useItemData[ 25 ].sortVal = 320;
		
		useItemData[ 26 ].name = "Pet Treat";
		useItemData[ 26 ].desc = "This tasty snack will trigger your pet ability.";
		useItemData[ 26 ].SetProps( 5f, 100f, 5f, 1f, 0f );
		useItemData[ 26 ].canBeDuped = false;
		useItemData[ 26 ].sortVal = 160;
		
		useItemData[ 27 ].name = "Knight's Draught";
		useItemData[ 27 ].desc = "Restores [value] HP.";
		useItemData[ 27 ].SetProps( 4f, 2000f, 40f, 200f, 0f );
		useItemData[ 27 ].useFXPrefab = "fxHeal";
		useItemData[ 27 ].sortVal = 40;
		
		useItemData[ 28 ].name = "Warlock's Tonic";
		useItemData[ 28 ].desc = "Restores [value] Mana.";
		useItemData[ 28 ].SetProps( 4f, 2000f, 40f, 100f, 0f );
		useItemData[ 28 ].useFXPrefab = "fxMana";
		useItemData[ 28 ].sortVal = 80;
		
		useItemData[ 29 ].name = "Holy Bomb";
		useItemData[ 29 ].desc = "Epic boom! Protective eyewear is suggested.";
		useItemData[ 29 ].SetProps( 5f, 150f, 20f, 5000f, 0f );
		useItemData[ 29 ].costType = 1;
		useItemData[ 29 ].canBeDuped = false;
		useItemData[ 29 ].sortVal = 330;
		
		useItemData[ 30 ].name = "Latte";
		// The 50 in this desc is literal text rather than the [value] token, so changing this
		// entry's SetProps numbers leaves the text as it is.
		useItemData[ 30 ].desc = "This spicy, hot beverage restores 50 points of HP and MP.";
		useItemData[ 30 ].SetProps( 2f, 1000f, 20f, 50f, 0f );
		useItemData[ 30 ].useFXPrefab = "fxBuff";
		useItemData[ 30 ].canBeDuped = false;
		useItemData[ 30 ].sortVal = 90;
		
		useItemData[ 31 ].name = "Magic Missile Scroll";
		useItemData[ 31 ].desc = "Casts a single-use Magic Missile spell.";
		useItemData[ 31 ].SetProps( 4f, 250f, 1f, 1f, 0f );
		useItemData[ 31 ].useFXPrefab = "fxBuff";
		useItemData[ 31 ].canBeDuped = false;
		useItemData[ 31 ].sortVal = 420;
		
		useItemData[ 32 ].name = "Barrier Scroll";
		useItemData[ 32 ].desc = "Casts a single-use Barrier spell.";
		useItemData[ 32 ].SetProps( 4f, 250f, 10f, 1f, 0f );
		useItemData[ 32 ].useFXPrefab = "fxBuff";
		useItemData[ 32 ].canBeDuped = false;
		useItemData[ 32 ].sortVal = 410;
		
		useItemData[ 33 ].name = "Magic Ticket";
		useItemData[ 33 ].desc = "Tearing this ticket resets all spell cooldowns.";
		useItemData[ 33 ].SetProps( 5f, 2000f, 10f, 1f, 0f );
		useItemData[ 33 ].useFXPrefab = "fxMagicTicket";
		useItemData[ 33 ].sortVal = 230;
		
		useItemData[ 34 ].name = "Throwing Axes";
		useItemData[ 34 ].desc = "Throws three axes to wound multiple targets.";
		useItemData[ 34 ].SetProps( 4f, 1500f, 10f, 1f, 0f );
		// values replaces UseItemDef's starting array with one whose length depends on the item:
		// one, two, three or four elements appear in this class. Code that reads values by
		// position therefore has to match the layout of the particular item. The integer literals
		// are widened to float.
		useItemData[ 34 ].values = new float[]{ 3, 250, 750 };
		useItemData[ 34 ].sortVal = 340;
		
		useItemData[ 35 ].name = "Recover Scroll";
		useItemData[ 35 ].desc = "Casts a single-use Recover spell.";
		useItemData[ 35 ].SetProps( 4f, 200f, 5f, 1f, 0f );
		useItemData[ 35 ].useFXPrefab = "fxBuff";
		useItemData[ 35 ].canBeDuped = false;
		useItemData[ 35 ].sortVal = 400;
		
		useItemData[ 36 ].name = "Fireball Scroll";
		useItemData[ 36 ].desc = "Casts a single-use Fireball spell.";
		useItemData[ 36 ].SetProps( 4f, 500f, 5f, 1f, 0f );
		useItemData[ 36 ].useFXPrefab = "fxBuff";
		useItemData[ 36 ].canBeDuped = false;
		useItemData[ 36 ].sortVal = 450;
		// This entry sets enabled to true explicitly. Since nothing later in the constructor
		// changes it, the entry always reaches sortedItems.
		useItemData[ 36 ].enabled = true;
		
		useItemData[ 37 ].name = "Colossus Potion";
		useItemData[ 37 ].desc = "Your hero becomes gigantic for a short time.";
		useItemData[ 37 ].SetProps( 5f, 50f, 20f, 10f, 0f );
		useItemData[ 37 ].costType = 1;
		// This array has three elements while others have four, so a reader that expects a fourth
		// element must check Length first.
		useItemData[ 37 ].values = new float[]{ 10, 100, 1 };
		useItemData[ 37 ].sortVal = 240;
		
		useItemData[ 38 ].name = "Poison Ampule";
		useItemData[ 38 ].desc = "Briefly adds Poison Damage to your weapon.";
		useItemData[ 38 ].SetProps( 2f, 250f, 5f, 1f, 5f );
		useItemData[ 38 ].sortVal = 170;
		useItemData[ 38 ].values = new float[] { 10, 1, 15 };
		
		useItemData[ 39 ].name = "Charged Relic";
		useItemData[ 39 ].desc = "Releases a wave of lightning orbs.";
		useItemData[ 39 ].SetProps( 5f, 5000f, 10f, 1f, 0f );
		useItemData[ 39 ].useFXPrefab = "fxBuff";
		useItemData[ 39 ].canBeDuped = false;
		useItemData[ 39 ].sortVal = 310;
		useItemData[ 39 ].values = new float[] { 8, 25, 250, 100 };
		useItemData[ 39 ].enabled = true;
		
		useItemData[ 40 ].name = "Megalixir";
		useItemData[ 40 ].desc = "Restores [value] HP and Mana.";
		useItemData[ 40 ].SetProps( 5f, 10000f, 45f, 250f, 0f );
		useItemData[ 40 ].useFXPrefab = "fxBuff";
		useItemData[ 40 ].canBeDuped = false;
		useItemData[ 40 ].sortVal = 120;
		useItemData[ 40 ].enabled = true;
		
		useItemData[ 41 ].name = "Lightning Scroll";
		useItemData[ 41 ].desc = "Casts a single-use Lightning spell.";
		useItemData[ 41 ].SetProps( 4f, 2000f, 15f, 1f, 0f );
		useItemData[ 41 ].useFXPrefab = "fxBuff";
		useItemData[ 41 ].canBeDuped = false;
		useItemData[ 41 ].sortVal = 470;
		useItemData[ 41 ].enabled = true;
		
		useItemData[ 42 ].name = "Enchant Scroll";
		useItemData[ 42 ].desc = "Casts a single-use Enchant spell.";
		useItemData[ 42 ].SetProps( 4f, 750f, 10f, 1f, 0f );
		useItemData[ 42 ].useFXPrefab = "fxBuff";
		useItemData[ 42 ].canBeDuped = false;
		useItemData[ 42 ].sortVal = 460;
		useItemData[ 42 ].enabled = true;
		
		useItemData[ 43 ].name = "Gourmet Pet Treat";
		useItemData[ 43 ].desc = "This exquisite snack triggers your pet ability 3 times in a row.";
		useItemData[ 43 ].SetProps( 5f, 50f, 30f, 1f, 0f );
		useItemData[ 43 ].costType = 1;
		useItemData[ 43 ].canBeDuped = false;
		useItemData[ 43 ].sortVal = 250;
		
		useItemData[ 44 ].name = "Bomb Brigade";
		useItemData[ 44 ].desc = "Launch an attack of mini-bombs.";
		useItemData[ 44 ].SetProps( 2f, 1000f, 1f, 1f, 0f );
		useItemData[ 44 ].values = new float[]{ 20, 100, 300 };
		useItemData[ 44 ].useFXPrefab = string.Empty;
		useItemData[ 44 ].canBeDuped = false;
		useItemData[ 44 ].sortVal = 270;
		// hiddenUntilOwned is not consulted when sortedItems is built; only enabled decides
		// membership. Entry 45 sets both hiddenUntilOwned and enabled to true, so it is still
		// listed in sortedItems, and any hiding has to be done by whatever reads the list.
		useItemData[ 44 ].hiddenUntilOwned = true;
		
		useItemData[ 45 ].name = "Knight's Soul Shard";
		useItemData[ 45 ].desc = "Summons a Ghost Knight to fight for you for a short time.";
		useItemData[ 45 ].SetProps( 4f, 2000f, 45f, 1f, 0f );
		useItemData[ 45 ].useFXPrefab = "fxBuff";
		useItemData[ 45 ].canBeDuped = false;
		useItemData[ 45 ].sortVal = 290;
		useItemData[ 45 ].enabled = true;
		useItemData[ 45 ].hiddenUntilOwned = true;
		
		useItemData[ 46 ].name = "Chance Scroll";
		useItemData[ 46 ].desc = "Casts a random single-use spell.";
		useItemData[ 46 ].SetProps( 5f, 25f, 10f, 1f, 0f );
		// Of the entries that set enabled to true explicitly, this one carries costType 1. That
		// places it after Sun Stone at index 63, as traced there.
		useItemData[ 46 ].costType = 1;
		useItemData[ 46 ].useFXPrefab = string.Empty;
		useItemData[ 46 ].canBeDuped = false;
		useItemData[ 46 ].sortVal = 235;
		useItemData[ 46 ].enabled = true;
		
		useItemData[ 47 ].name = "Lucky Charm";
		useItemData[ 47 ].desc = "Increases chances for rare drops in the current area.";
		useItemData[ 47 ].SetProps( 4f, 1000f, 5f, 1f, 0f );
		useItemData[ 47 ].useFXPrefab = "fxBuff";
		useItemData[ 47 ].canBeDuped = false;
		useItemData[ 47 ].sortVal = 360;
		useItemData[ 47 ].enabled = false;
		
		useItemData[ 48 ].name = "Dagger Fan";
		useItemData[ 48 ].desc = "Throws a wave of sharp daggers.";
		// The 25 passed here, like the 10 passed in entries 55 and 56, is an int literal that is
		// converted implicitly to float for the SetProps call.
		useItemData[ 48 ].SetProps( 5f, 25, 1f, 1f, 0f );
		useItemData[ 48 ].values = new float[]{ 10, 100, 500, 2f};
		useItemData[ 48 ].costType = 1;
		useItemData[ 48 ].canBeDuped = false;
		// Many entries from here to index 76 share sortVal 236. Among those with equal costType,
		// the final ordering falls back to array order, so inserting a new block between them
		// changes where it lands.
		useItemData[ 48 ].sortVal = 236;
		
		useItemData[ 49 ].name = "Apprentice's Bow";
		useItemData[ 49 ].desc = "Fires 3 arrows. Valid until next shop.";
		useItemData[ 49 ].SetProps( 5f, 3000f, 10f, 1f, 0f );
		useItemData[ 49 ].values = new float[]{ 3, 300, 400, 2f };
		useItemData[ 49 ].canBeDuped = false;
		useItemData[ 49 ].sortVal = 236;
		// This is the first of a run of consecutive entries set to enabled false. They stay in
		// useItemData, reachable by id, but none of them is copied into sortedItems.
		useItemData[ 49 ].enabled = false;
		
		useItemData[ 50 ].name = "Basic Slingshot";
		useItemData[ 50 ].desc = "Fires mini-bombs. Valid until next shop.";
		useItemData[ 50 ].SetProps( 5f, 3000f, 10f, 1f, 0f );
		useItemData[ 50 ].values = new float[]{ 1, 100, 150, 2f };
		useItemData[ 50 ].canBeDuped = false;
		useItemData[ 50 ].sortVal = 236;
		useItemData[ 50 ].enabled = false;
		
		useItemData[ 51 ].name = "Wooden Boomerang";
		useItemData[ 51 ].desc = "Does damage in an arc. Valid until next shop.";
		useItemData[ 51 ].SetProps( 5f, 3000f, 10f, 1f, 0f );
		useItemData[ 51 ].values = new float[]{ 1, 250, 350, 2f };
		useItemData[ 51 ].canBeDuped = false;
		useItemData[ 51 ].sortVal = 236;
		useItemData[ 51 ].enabled = false;
		
		useItemData[ 52 ].name = "Rulebreaker's Charm";
		useItemData[ 52 ].desc = "Disables conditions until the next shop.";
		useItemData[ 52 ].SetProps( 5f, 15000f, 1f, 1f, 0f );
		useItemData[ 52 ].canBeDuped = false;
		useItemData[ 52 ].sortVal = 236;
		useItemData[ 52 ].enabled = false;
		
		useItemData[ 53 ].name = "Enchanted Torch";
		// The 10% in this text is literal and is not tied to the 0.9f passed to SetProps. Editing
		// one does not change the other.
		useItemData[ 53 ].desc = "Reduces enemy damage by 10% unti the next shop.";
		useItemData[ 53 ].SetProps( 5f, 10000f, 1f, 0.9f, 0f );
		useItemData[ 53 ].canBeDuped = false;
		useItemData[ 53 ].sortVal = 236;
		useItemData[ 53 ].enabled = false;
		
		useItemData[ 54 ].name = "Quicksilver Shard";
		useItemData[ 54 ].desc = "Reduces item cooldown by 50% until the next shop.";
		useItemData[ 54 ].SetProps( 5f, 25000f, 1f, 0.5f, 0f );
		useItemData[ 54 ].canBeDuped = false;
		useItemData[ 54 ].sortVal = 236;
		useItemData[ 54 ].enabled = false;
		
		useItemData[ 55 ].name = "Good Luck Serum";
		useItemData[ 55 ].desc = "Boosts Luck by 10 until the next shop.";
		useItemData[ 55 ].SetProps( 5f, 5000f, 1f, 10, 0f );
		useItemData[ 55 ].canBeDuped = false;
		useItemData[ 55 ].sortVal = 236;
		useItemData[ 55 ].enabled = false;
		
		useItemData[ 56 ].name = "Shadow Solution";
		useItemData[ 56 ].desc = "Boosts Dodge by 10 until the next shop.";
		useItemData[ 56 ].SetProps( 5f, 5000f, 1f, 10, 0f );
		useItemData[ 56 ].canBeDuped = false;
		useItemData[ 56 ].sortVal = 236;
		useItemData[ 56 ].enabled = false;
		
		useItemData[ 57 ].name = "Fighter's Remedy";
		useItemData[ 57 ].desc = "Boosts Attack by 10% until the next shop.";
		useItemData[ 57 ].SetProps( 5f, 5000f, 1f, 1.1f, 0f );
		useItemData[ 57 ].canBeDuped = false;
		useItemData[ 57 ].sortVal = 236;
		useItemData[ 57 ].enabled = false;
		
		useItemData[ 58 ].name = "Hero's Bow";
		useItemData[ 58 ].desc = "Fires 5 arrows. Valid until next shop.";
		useItemData[ 58 ].SetProps( 5f, 500f, 15f, 1f, 0f );
		useItemData[ 58 ].values = new float[]{ 5, 500, 700, 2f };
		useItemData[ 58 ].canBeDuped = false;
		useItemData[ 58 ].sortVal = 236;
		useItemData[ 58 ].enabled = false;
		useItemData[ 58 ].costType = 1;
		
		useItemData[ 59 ].name = "Hero's Slingshot";
		useItemData[ 59 ].desc = "Fires 3 mini-bombs. Valid until next shop.";
		useItemData[ 59 ].SetProps( 5f, 500f, 15f, 1f, 0f );
		useItemData[ 59 ].values = new float[]{ 3, 100, 150, 2f };
		useItemData[ 59 ].canBeDuped = false;
		useItemData[ 59 ].sortVal = 236;
		useItemData[ 59 ].enabled = false;
		useItemData[ 59 ].costType = 1;
		
		useItemData[ 60 ].name = "Hero's Boomerang";
		useItemData[ 60 ].desc = "Does magic damage in an arc. Valid until next shop.";
		useItemData[ 60 ].SetProps( 5f, 500f, 15f, 1f, 0f );
		useItemData[ 60 ].values = new float[]{ 1, 450, 650, 2f };
		useItemData[ 60 ].canBeDuped = false;
		useItemData[ 60 ].sortVal = 236;
		useItemData[ 60 ].enabled = false;
		useItemData[ 60 ].costType = 1;
		
		useItemData[ 61 ].name = "Water Skin";
		useItemData[ 61 ].desc = "Reduces heat in Desert Ruins.";
		useItemData[ 61 ].SetProps( 5f, 500f, 10f, 1f, 0f );
		useItemData[ 61 ].useFXPrefab = "fxBeams";
		// costType is assigned 0 explicitly here and on some later entries. Entries that never
		// assign it keep UseItemDef's starting value, and that value decides whether they sort
		// before, among or after these.
		useItemData[ 61 ].costType = 0;
		useItemData[ 61 ].canBeDuped = false;
		useItemData[ 61 ].sortVal = 236;
		
		useItemData[ 62 ].name = "Water of Life";
		useItemData[ 62 ].desc = "Reduces heat and Recovers HP. Valid until next shop.";
		useItemData[ 62 ].SetProps( 5f, 500f, 40f, 1f, 0f );
		useItemData[ 62 ].useFXPrefab = "fxBeams";
		useItemData[ 62 ].canBeDuped = false;
		useItemData[ 62 ].sortVal = 236;
		useItemData[ 62 ].enabled = false;
		useItemData[ 62 ].costType = 1;
		
		useItemData[ 63 ].name = "Sun Stone";
		useItemData[ 63 ].desc = "Reduces frostbite in the Ice Cavern.";
		useItemData[ 63 ].SetProps( 5f, 500f, 40f, 1f, 0f );
		useItemData[ 63 ].useFXPrefab = "fxBeams";
		useItemData[ 63 ].canBeDuped = false;
		useItemData[ 63 ].sortVal = 236;
		// Worked order: Sun Stone has costType 0 and sortVal 236, while Chance Scroll at index 46
		// has costType 1 and sortVal 235. Both are enabled, and because costType is compared
		// first, Sun Stone comes before Chance Scroll even though Chance Scroll's sortVal is
		// lower.
		useItemData[ 63 ].enabled = true;
		useItemData[ 63 ].costType = 0;
		
		
		useItemData[ 64 ].name = "Flame Staff";
		useItemData[ 64 ].desc = "Shoot fireballs while reducing frostbite. Valid until next shop.";
		useItemData[ 64 ].SetProps( 5f, 3000f, 15f, 1f, 0f );
		useItemData[ 64 ].values = new float[]{ 1, 250, 350, 2f };
		useItemData[ 64 ].canBeDuped = false;
		useItemData[ 64 ].sortVal = 236;
		useItemData[ 64 ].enabled = false;
		useItemData[ 64 ].costType = 0;
		
		useItemData[ 65 ].name = "Hero's Flame Staff";
		useItemData[ 65 ].desc = "Shoot more flames and reduce more frostbite. Valid until next shop.";
		useItemData[ 65 ].SetProps( 5f, 500f, 15f, 1f, 0f );
		useItemData[ 65 ].values = new float[]{ 1, 450, 650, 2f };
		useItemData[ 65 ].canBeDuped = false;
		useItemData[ 65 ].sortVal = 236;
		useItemData[ 65 ].enabled = false;
		useItemData[ 65 ].costType = 1;
		

		useItemData[ 66 ].name = "Gem of XP";
		useItemData[ 66 ].desc = "Gain a massive burst of XP.";
		useItemData[ 66 ].SetProps( 5f, 9999f, 0f, 1f, 0f );
		useItemData[ 66 ].values = new float[]{ 8, 5000 };
		useItemData[ 66 ].canBeDuped = false;
		useItemData[ 66 ].sortVal = 9;
		// -1 is the lowest costType assigned in this class. If this entry is enabled, it sorts
		// ahead of every entry with costType 0 or 1, and its sortVal of 9 only matters against
		// other -1 entries.
		useItemData[ 66 ].costType = -1;
		useItemData[ 66 ].hiddenUntilOwned = true;

		useItemData[ 67 ].name = "Sacred Chime";
		useItemData[ 67 ].desc = "Calls beams of Holy from the sky. Valid until next shop.";
		useItemData[ 67 ].SetProps( 5f, 3000f, 15f, 1f, 0f );
		useItemData[ 67 ].values = new float[]{ 3, 250, 350 };
		useItemData[ 67 ].canBeDuped = false;
		useItemData[ 67 ].sortVal = 236;
		useItemData[ 67 ].enabled = false;
		useItemData[ 67 ].costType = 0;

		useItemData[ 68 ].name = "Hero's Sacred Chime";
		useItemData[ 68 ].desc = "Increased amount of Holy Beams. Valid until next shop.";
		useItemData[ 68 ].SetProps( 5f, 500f, 15f, 1f, 0f );
		useItemData[ 68 ].values = new float[]{ 6, 450, 650 };
		useItemData[ 68 ].canBeDuped = false;
		useItemData[ 68 ].sortVal = 236;
		useItemData[ 68 ].enabled = false;
		useItemData[ 68 ].costType = 1;

		useItemData[ 69 ].name = "Sacred Charm";
		useItemData[ 69 ].desc = "Removes a Curse level in the Haunted Cemetery.";
		useItemData[ 69 ].SetProps( 5f, 500f, 15f, 1f, 0f );
		useItemData[ 69 ].useFXPrefab = "fxBeams";
		useItemData[ 69 ].values = new float[]{ 20 };
		useItemData[ 69 ].canBeDuped = false;
		useItemData[ 69 ].sortVal = 236;
		useItemData[ 69 ].costType = 0;

		useItemData[ 70 ].name = "Ornament Bomb";
		useItemData[ 70 ].desc = "Deck the halls with this mighty explosive.";
		useItemData[ 70 ].SetProps( 5f, 50f, 5f, 250f, 0f );
		useItemData[ 70 ].costType = 1;
		useItemData[ 70 ].canBeDuped = false;
		// sortVal 2 is the smallest value used in this class, but it only ranks this entry within
		// costType 1. Any enabled entry with a lower costType still comes first.
		useItemData[ 70 ].sortVal = 2;
		useItemData[ 70 ].hiddenUntilOwned = true;

		useItemData[ 71 ].name = "Bottle o' Nog";
		// The 100 in this text is literal and is not derived from this entry's SetProps arguments.
		useItemData[ 71 ].desc = "This seasonal beverage will restore 100 HP or MP, whichever is lower.";
		useItemData[ 71 ].SetProps( 5f, 75f, 30f, 100f, 0f );
		useItemData[ 71 ].useFXPrefab = "fxBuff";
		useItemData[ 71 ].costType = 1;
		useItemData[ 71 ].canBeDuped = false;
		useItemData[ 71 ].sortVal = 2;
		useItemData[ 71 ].hiddenUntilOwned = true;

		useItemData[ 72 ].name = "Epic Gem of XP";
		useItemData[ 72 ].desc = "Gain a massive burst of XP.";
		useItemData[ 72 ].SetProps( 5f, 10000f, 0f, 1f, 0f );
		useItemData[ 72 ].values = new float[]{ 8, 5000 };
		useItemData[ 72 ].canBeDuped = false;
		useItemData[ 72 ].sortVal = 9;
		useItemData[ 72 ].costType = -1;
		useItemData[ 72 ].hiddenUntilOwned = true;

		// Entries 66, 72 and 73 match in desc, values, sortVal, costType, canBeDuped and
		// hiddenUntilOwned. They differ only in name and in the second SetProps argument: 9999,
		// 10000 and 30000. With equal sort keys, they keep their array order if they are listed.
		useItemData[ 73 ].name = "Legendary Gem of XP";
		useItemData[ 73 ].desc = "Gain a massive burst of XP.";
		useItemData[ 73 ].SetProps( 5f, 30000f, 0f, 1f, 0f );
		useItemData[ 73 ].values = new float[]{ 8, 5000 };
		useItemData[ 73 ].canBeDuped = false;
		useItemData[ 73 ].sortVal = 9;
		useItemData[ 73 ].costType = -1;
		useItemData[ 73 ].hiddenUntilOwned = true;
		
		// From here on, name and desc use a different bracket spacing, but they index the same
		// array as every other block.
		useItemData [74].name = "Spirit Stone";
		useItemData [74].desc = "Makes you immune to damage from Spirit Animals.";
		useItemData[ 74 ].SetProps( 5f, 500f, 15f, 10f, 0f );
		useItemData[ 74 ].useFXPrefab = "fxBeams";
		useItemData[ 74 ].values = new float[]{ 50 };
		useItemData[ 74 ].canBeDuped = false;
		useItemData[ 74 ].sortVal = 236;
		useItemData[ 74 ].costType = 0;
		
		useItemData [75].name = "Wind Rod";
		useItemData [75].desc = "Release a gust of air pushing enemies back. Valid until next shop.";
		useItemData[ 75 ].SetProps( 5f, 500f, 15f, 1f, 0f );
		// The small numbers in this array are not scaled by anything in this class; they are
		// stored as given, widened to float.
		useItemData[ 75 ].values = new float[]{ 1, 5, 10, 2f };
		useItemData[ 75 ].canBeDuped = false;
		useItemData[ 75 ].useFXPrefab = "fxBeams";
		useItemData[ 75 ].sortVal = 236;
		useItemData[ 75 ].enabled = false;
		useItemData[ 75 ].costType = 0;
		
		useItemData [76].name = "Hero's Wind Rod";
		useItemData [76].desc = "Release a larger gust of air pushing enemies back and dealing damage. Valid until next shop.";
		useItemData[ 76 ].SetProps( 5f, 3000f, 15f, 1f, 0f );
		useItemData[ 76 ].values = new float[]{ 1, 20, 50, 2f };
		useItemData[ 76 ].canBeDuped = false;
		useItemData[ 76 ].useFXPrefab = "fxBeams";
		useItemData[ 76 ].sortVal = 236;
		useItemData[ 76 ].enabled = false;
		useItemData[ 76 ].costType = 1;
		
		// This loop runs only after every block has been written, so it tests each entry's final
		// enabled value. Moving it earlier would miss the enabled assignments made further down.
		// The array is walked in index order, which is the order the sort falls back to on ties.
		for( int i = 0; i < useItemData.Length; i++ )
		{
			if( useItemData[ i ].enabled )
				sortedItems.Add( useItemData[ i ] );
		}
		
		// OrderBy followed by ThenBy builds a new list sorted by costType ascending and then by
		// sortVal ascending. LINQ's ordering is stable, so entries tied on both keys keep their
		// array order. For example, Doom Skull (24) and Snowball (25) both have sortVal 320, so if
		// their costType also matches, 24 stays first. The assignment replaces the field's list,
		// so the list filled by the loop above is discarded.
		sortedItems = sortedItems.OrderBy( o => o.costType ).ThenBy( o => o.sortVal ).ToList();
	}
}
