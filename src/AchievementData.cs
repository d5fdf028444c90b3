/*
 * Builds the game's fixed achievement catalogue in memory when an AchievementData is constructed.
 * The constructor first fills a 59-slot array with fresh AchievementDef objects whose id matches
 * their slot. It then sets each slot's display text, goal, reward, icon and per-platform
 * identifiers. Finally it copies the entries whose enabled flag is still true into a separate
 * list, keeping index order. Callers can read the full table by id through the array, or use the
 * list for only the enabled entries.
 */
using System.Collections.Generic;

/// <summary>
/// Holds the achievement table as two public collections. Nothing here guards them, so any caller
/// can replace or edit entries after construction.
/// </summary>
public class AchievementData
{
    /// <summary>
    /// Indexed by achievement id: the constructor makes slot i hold the entry with id i, for i from
    /// 0 to 58. To add an achievement, the size must grow first; writing to index 59 or above with
    /// the size left at 59 throws IndexOutOfRangeException before the constructor finishes.
    /// </summary>
    public AchievementDef[] achievementData = new AchievementDef[59];

    /// <summary>
    /// Filled once, at the end of the constructor, with references to the same AchievementDef
    /// objects held in the array, not copies. Its order is ascending id, and a disabled entry such
    /// as index 40 is absent. The loop does no sorting beyond that.
    /// </summary>
    public List<AchievementDef> sortedAchieves = new List<AchievementDef>();
    
    /// <summary>
    /// Runs in three phases that must stay in this order: create every slot, configure each slot,
    /// then filter into sortedAchieves. If the filter ran before the configuration, it would read
    /// enabled flags before index 40 is switched off.
    /// </summary>
    public AchievementData()
    {
        int i;
        // Creating every object up front lets the setup code below reach any slot, even out of
        // order as with index 55. An index the setup never touched would still hold an object with
        // only its id set, not a null.
        for (i = 0; i < achievementData.Length; i++)
        {
            achievementData[i] = new AchievementDef();
            // Stamps the invariant achievementData[i].id == i. Code that looks entries up by id
            // relies on this, so entries must never be moved between slots after this point.
            achievementData[i].id = i;
        }

        //distance
        achievementData[0].name = "Out for a Stroll";
        // Each block below follows one pattern: display name and description, then SetGoal(goal
        // type, second value, target amount), then SetReward with three values, then an icon name
        // and the two platform identifiers.
        achievementData[0].desc = "Run 10 meters";
        // The goal's last argument is the count the description promises. Here "Run 10 meters"
        // pairs with 10, and the -1 in the middle is the form used throughout for goals not tied
        // to one particular target.
        achievementData[0].SetGoal(Sloot.ACHIEVEMENT_TYPE_DISTANCE, -1, 10);
        // Some rewards pass plain numbers for the first argument, while others use
        // Sloot.REWARD_TYPE_COINS. How each number is read is left to SetReward.
        achievementData[0].SetReward(1, 0, 1);
        achievementData[0].iconName = "icon_achieve_dash1";
        // Each entry carries one identifier per platform. The iOS strings follow a "dq_" naming
        // pattern, and the entries here use a distinct string for each.
        achievementData[0].achievementId_IOS = "dq_dash1";
        achievementData[0].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_0";


        achievementData[1].name = "Just Dashing";
        achievementData[1].desc = "Run 250 meters";
        // The distance ladder uses goal amounts 10, 250, 2500 and 15000 under the same goal type.
        // Each entry keeps its own threshold for that one shared measure.
        achievementData[1].SetGoal(Sloot.ACHIEVEMENT_TYPE_DISTANCE, -1, 250);
        achievementData[1].SetReward(2, 4, 1);
        achievementData[1].iconName = "icon_achieve_dash2";
        achievementData[1].achievementId_IOS = "dq_dash2";
        achievementData[1].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_1";


        achievementData[2].name = "Dasher Extreme";
        achievementData[2].desc = "Run 2500 meters";
        // As with the others in this ladder, the goal amount, 2500, matches the number shown in
        // desc. Editing one without the other would show players a target that differs from the
        // real one.
        achievementData[2].SetGoal(Sloot.ACHIEVEMENT_TYPE_DISTANCE, -1, 2500);
        achievementData[2].SetReward(2, 5, 1);
        achievementData[2].iconName = "icon_achieve_dash3";
        achievementData[2].achievementId_IOS = "dq_dash3";
        achievementData[2].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_2";

        achievementData[3].name = "Marathon Dasher";
        achievementData[3].desc = "Run 15000 meters";
        achievementData[3].SetGoal(Sloot.ACHIEVEMENT_TYPE_DISTANCE, -1, 15000);
        achievementData[3].SetReward(1, 21, 1);
        achievementData[3].iconName = "icon_achieve_dash4";
        achievementData[3].achievementId_IOS = "dq_dash4";
        achievementData[3].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_3";

        //items
        achievementData[4].name = "Items are Fun!";
        achievementData[4].desc = "Use an item";
        achievementData[4].SetGoal(Sloot.ACHIEVEMENT_TYPE_ITEM_USE, -1, 1);
        // A coin reward passes -1 as the middle argument and gives the coin amount last. Here that
        // is 50 coins for the first item use.
        achievementData[4].SetReward(Sloot.REWARD_TYPE_COINS, -1, 50);
        achievementData[4].iconName = "icon_achieve_item1";
        achievementData[4].achievementId_IOS = "dq_item1";
        achievementData[4].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_4";

        achievementData[5].name = "Potion Popper";
        achievementData[5].desc = "Use 25 items";
        // Item-use thresholds run 1, 25 and 100, all under ACHIEVEMENT_TYPE_ITEM_USE with -1 in
        // the middle.
        achievementData[5].SetGoal(Sloot.ACHIEVEMENT_TYPE_ITEM_USE, -1, 25);
        achievementData[5].SetReward(Sloot.REWARD_TYPE_COINS, -1, 500);
        achievementData[5].iconName = "icon_achieve_item2";
        achievementData[5].achievementId_IOS = "dq_item2";
        achievementData[5].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_5";

        achievementData[6].name = "Item Aficionado";
        achievementData[6].desc = "Use 100 items";
        achievementData[6].SetGoal(Sloot.ACHIEVEMENT_TYPE_ITEM_USE, -1, 100);
        // At the top of the item ladder the reward switches from coins to a numeric reward type,
        // 2, with 9 in the middle argument and an amount of 1.
        achievementData[6].SetReward(2, 9, 1);
        achievementData[6].iconName = "icon_achieve_item3";
        achievementData[6].achievementId_IOS = "dq_item3";
        achievementData[6].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_6";

        //spells
        achievementData[7].name = "Apprentice";
        achievementData[7].desc = "Cast a spell";
        // The spell ladder repeats the pattern with thresholds 1, 25 and 100 under
        // ACHIEVEMENT_TYPE_SPELL_USE.
        achievementData[7].SetGoal(Sloot.ACHIEVEMENT_TYPE_SPELL_USE, -1, 1);
        achievementData[7].SetReward(1, 2, 1);
        achievementData[7].iconName = "icon_achieve_spell1";
        achievementData[7].achievementId_IOS = "dq_spell1";
        achievementData[7].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_7";

        achievementData[8].name = "Mage";
        achievementData[8].desc = "Cast 25 spells";
        achievementData[8].SetGoal(Sloot.ACHIEVEMENT_TYPE_SPELL_USE, -1, 25);
        achievementData[8].SetReward(1, 3, 1);
        achievementData[8].iconName = "icon_achieve_spell2";
        achievementData[8].achievementId_IOS = "dq_spell2";
        achievementData[8].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_8";

        achievementData[9].name = "Wizard";
        achievementData[9].desc = "Cast 100 spells";
        achievementData[9].SetGoal(Sloot.ACHIEVEMENT_TYPE_SPELL_USE, -1, 100);
        achievementData[9].SetReward(2, 2, 1);
        achievementData[9].iconName = "icon_achieve_spell3";
        achievementData[9].achievementId_IOS = "dq_spell3";
        achievementData[9].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_9";

        //gear
        achievementData[10].name = "New Threads";
        achievementData[10].desc = "Buy a piece gear";
        // Gear purchases count through ACHIEVEMENT_TYPE_PURCHASE, with thresholds 1, 10 and 25.
        achievementData[10].SetGoal(Sloot.ACHIEVEMENT_TYPE_PURCHASE, -1, 1);
        achievementData[10].SetReward(1, 5, 1);
        achievementData[10].iconName = "icon_achieve_gear1";
        achievementData[10].achievementId_IOS = "dq_gear1";
        achievementData[10].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_10";

        achievementData[11].name = "Poppin' Tags";
        achievementData[11].desc = "Buy 10 pieces of gear";
        achievementData[11].SetGoal(Sloot.ACHIEVEMENT_TYPE_PURCHASE, -1, 10);
        achievementData[11].SetReward(1, 14, 1);
        achievementData[11].iconName = "icon_achieve_gear2";
        achievementData[11].achievementId_IOS = "dq_gear2";
        achievementData[11].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_11";

        achievementData[12].name = "Big Spender";
        achievementData[12].desc = "Buy 25 pieces of gear";
        achievementData[12].SetGoal(Sloot.ACHIEVEMENT_TYPE_PURCHASE, -1, 25);
        achievementData[12].SetReward(2, 8, 1);
        achievementData[12].iconName = "icon_achieve_gear3";
        achievementData[12].achievementId_IOS = "dq_gear3";
        achievementData[12].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_12";

        //bosses
        achievementData[13].name = "King Killer";
        achievementData[13].desc = "Defeat the Goblin King";
        // The boss entries share ACHIEVEMENT_TYPE_MONSTER_KILL with the general kill-count entries
        // further down. They differ only in passing a specific value, 20 through 25 here, as the
        // middle argument instead of -1, with a target of 1.
        achievementData[13].SetGoal(Sloot.ACHIEVEMENT_TYPE_MONSTER_KILL, 20, 1);
        achievementData[13].SetReward(2, 0, 1);
        achievementData[13].iconName = "icon_bossOgre_dead";
        achievementData[13].achievementId_IOS = "dq_boss1";
        achievementData[13].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_13";

        achievementData[14].name = "Bat Basher";
        achievementData[14].desc = "Defeat the Great Bat";
        achievementData[14].SetGoal(Sloot.ACHIEVEMENT_TYPE_MONSTER_KILL, 21, 1);
        achievementData[14].SetReward(2, 1, 1);
        achievementData[14].iconName = "icon_bossBat_dead";
        achievementData[14].achievementId_IOS = "dq_boss2";
        achievementData[14].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_14";

        achievementData[15].name = "Jelly Juicer";
        achievementData[15].desc = "Defeat the Ooze Queen";
        achievementData[15].SetGoal(Sloot.ACHIEVEMENT_TYPE_MONSTER_KILL, 22, 1);
        achievementData[15].SetReward(2, 10, 1);
        achievementData[15].iconName = "icon_bossOoze_dead";
        achievementData[15].achievementId_IOS = "dq_boss3";
        achievementData[15].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_15";

        achievementData[16].name = "Monster Masher";
        achievementData[16].desc = "Defeat the Swamp Monster";
        achievementData[16].SetGoal(Sloot.ACHIEVEMENT_TYPE_MONSTER_KILL, 23, 1);
        achievementData[16].SetReward(2, 11, 1);
        achievementData[16].iconName = "icon_bossSwamp_dead";
        achievementData[16].achievementId_IOS = "dq_boss4";
        achievementData[16].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_16";

        achievementData[17].name = "Knight Krusher";
        achievementData[17].desc = "Defeat the Dark Knight";
        achievementData[17].SetGoal(Sloot.ACHIEVEMENT_TYPE_MONSTER_KILL, 24, 1);
        achievementData[17].SetReward(2, 7, 1);
        achievementData[17].iconName = "icon_bossKnight_dead";
        achievementData[17].achievementId_IOS = "dq_boss5";
        achievementData[17].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_17";

        achievementData[18].name = "True Hero";
        achievementData[18].desc = "Defeat the ???";
        // The description deliberately shows "???" to the player. The goal itself is fully
        // specified, with middle value 25 and a target of 1.
        achievementData[18].SetGoal(Sloot.ACHIEVEMENT_TYPE_MONSTER_KILL, 25, 1);
        achievementData[18].SetReward(2, 12, 1);
        achievementData[18].iconName = "icon_bossLich_dead";
        achievementData[18].achievementId_IOS = "dq_boss6";
        achievementData[18].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_18";

        //monsters
        achievementData[19].name = "Goblin Slayer";
        achievementData[19].desc = "Defeat 10 enemies";
        // This uses the same goal type as the boss entries but passes -1 in the middle, so the
        // goal is not narrowed to one value. The thresholds are 10, 250, 2500 and 15000, matching
        // the descriptions.
        achievementData[19].SetGoal(Sloot.ACHIEVEMENT_TYPE_MONSTER_KILL, -1, 10);
        achievementData[19].SetReward(1, 16, 1);
        achievementData[19].iconName = "icon_achieve_enemy1";
        achievementData[19].achievementId_IOS = "dq_enemy1";
        achievementData[19].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_19";

        achievementData[20].name = "Mob Mangler";
        achievementData[20].desc = "Defeat 250 enemies";
        achievementData[20].SetGoal(Sloot.ACHIEVEMENT_TYPE_MONSTER_KILL, -1, 250);
        achievementData[20].SetReward(1, 12, 1);
        achievementData[20].iconName = "icon_achieve_enemy2";
        achievementData[20].achievementId_IOS = "dq_enemy2";
        achievementData[20].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_20";

        achievementData[21].name = "Champion";
        achievementData[21].desc = "Defeat 2500 enemies";
        achievementData[21].SetGoal(Sloot.ACHIEVEMENT_TYPE_MONSTER_KILL, -1, 2500);
        achievementData[21].SetReward(1, 4, 1);
        achievementData[21].iconName = "icon_achieve_enemy3";
        achievementData[21].achievementId_IOS = "dq_enemy3";
        achievementData[21].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_21";

        achievementData[22].name = "The One";
        achievementData[22].desc = "Defeat 15000 enemies";
        achievementData[22].SetGoal(Sloot.ACHIEVEMENT_TYPE_MONSTER_KILL, -1, 15000);
        achievementData[22].SetReward(2, 3, 1);
        achievementData[22].iconName = "icon_achieve_enemy4";
        achievementData[22].achievementId_IOS = "dq_enemy4";
        achievementData[22].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_22";

        //block
        achievementData[23].name = "I Blocked!";
        achievementData[23].desc = "Block an attack";
        // Blocking has its own goal type, ACHIEVEMENT_TYPE_BLOCK, with thresholds 1, 10 and 100.
        // The first reward is coins and the later two are numeric reward types.
        achievementData[23].SetGoal(Sloot.ACHIEVEMENT_TYPE_BLOCK, -1, 1);
        achievementData[23].SetReward(Sloot.REWARD_TYPE_COINS, -1, 50);
        achievementData[23].iconName = "icon_achieve_block1";
        achievementData[23].achievementId_IOS = "dq_block1";
        achievementData[23].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_23";

        achievementData[24].name = "Blocker";
        achievementData[24].desc = "Block 10 times";
        achievementData[24].SetGoal(Sloot.ACHIEVEMENT_TYPE_BLOCK, -1, 10);
        achievementData[24].SetReward(1, 6, 1);
        achievementData[24].iconName = "icon_achieve_block2";
        achievementData[24].achievementId_IOS = "dq_block2";
        achievementData[24].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_24";

        achievementData[25].name = "That's SIR Blocker";
        achievementData[25].desc = "Block 100 times";
        achievementData[25].SetGoal(Sloot.ACHIEVEMENT_TYPE_BLOCK, -1, 100);
        achievementData[25].SetReward(2, 6, 1);
        achievementData[25].iconName = "icon_achieve_block3";
        achievementData[25].achievementId_IOS = "dq_block3";
        achievementData[25].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_25";

        //hero mode
        achievementData[26].name = "Hero Sprinter";
        achievementData[26].desc = "Run 500 meters in Hero mode";
        // Hero-mode distance is a separate goal type from ordinary distance,
        // ACHIEVEMENT_TYPE_HERO_DISTANCE. It has its own ladder of 500, 2500 and 15000 meters.
        achievementData[26].SetGoal(Sloot.ACHIEVEMENT_TYPE_HERO_DISTANCE, -1, 500);
        // The middle argument is -1 here and the amount is 5, in the same shape the coin rewards
        // use, but the first argument is the raw number 4.
        achievementData[26].SetReward(4, -1, 5);
        achievementData[26].iconName = "achieveIcon_boot";
        achievementData[26].achievementId_IOS = "dq_herodash1";
        achievementData[26].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_26";

        achievementData[27].name = "Dashing Hero";
        achievementData[27].desc = "Run 2500 meters in Hero mode";
        achievementData[27].SetGoal(Sloot.ACHIEVEMENT_TYPE_HERO_DISTANCE, -1, 2500);
        achievementData[27].SetReward(2, 13, 1);
        // All three hero-distance entries share the icon name "achieveIcon_boot", so icon names
        // are not unique across the table.
        achievementData[27].iconName = "achieveIcon_boot";
        achievementData[27].achievementId_IOS = "dq_herodash2";
        achievementData[27].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_27";

        achievementData[28].name = "Heroicathon";
        achievementData[28].desc = "Run 15000 meters in Hero mode";
        achievementData[28].SetGoal(Sloot.ACHIEVEMENT_TYPE_HERO_DISTANCE, -1, 15000);
        achievementData[28].SetReward(2, 14, 1);
        achievementData[28].iconName = "achieveIcon_boot";
        achievementData[28].achievementId_IOS = "dq_herodash3";
        achievementData[28].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_28";

        achievementData[29].name = "Truest Hero";
        achievementData[29].desc = "Defeat the 'Lich' in Hero mode";
        // This passes the same middle value, 25, as entry 18, but under
        // ACHIEVEMENT_TYPE_HERO_MONSTER_KILL. Progress for the two entries is therefore tracked
        // under different goal types.
        achievementData[29].SetGoal(Sloot.ACHIEVEMENT_TYPE_HERO_MONSTER_KILL, 25, 1);
        achievementData[29].SetReward(2, 15, 1);
        achievementData[29].iconName = "achieveIcon_lichhead";
        achievementData[29].achievementId_IOS = "dq_boss6hero";
        achievementData[29].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_29";

        //pets
        achievementData[30].name = "Wrangler";
        achievementData[30].desc = "Buy a Pet";
        // Pet buying and pet upgrading are two distinct goal types, each with a target of 1.
        achievementData[30].SetGoal(Sloot.ACHIEVEMENT_TYPE_PET_BUY, -1, 1);
        achievementData[30].SetReward(3, -1, 10);
        achievementData[30].iconName = "achieveIcon_pet";
        achievementData[30].achievementId_IOS = "dq_petbuy1";
        achievementData[30].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_30";

        achievementData[31].name = "Good Boy!";
        achievementData[31].desc = "Upgrade a Pet";
        achievementData[31].SetGoal(Sloot.ACHIEVEMENT_TYPE_PET_UPGRADE, -1, 1);
        achievementData[31].SetReward(2, 16, 1);
        achievementData[31].iconName = "achieveIcon_bear";
        achievementData[31].achievementId_IOS = "dq_petlevel1";
        achievementData[31].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_31";

        //consumables
        achievementData[32].name = "It's Epic Time!";
        achievementData[32].desc = "Visit the Epic Shop";
        // Visiting the Epic Shop counts as its own goal type with a target of 1, so one visit
        // meets it.
        achievementData[32].SetGoal(Sloot.ACHIEVEMENT_TYPE_EPIC_VISIT, -1, 1);
        achievementData[32].SetReward(4, -1, 1);
        achievementData[32].iconName = "achieveIcon_epicstore";
        achievementData[32].achievementId_IOS = "dq_epicshop1";
        achievementData[32].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_32";

        achievementData[33].name = "Purples are Best";
        achievementData[33].desc = "Buy an Epic item";
        achievementData[33].SetGoal(Sloot.ACHIEVEMENT_TYPE_EPIC_BUY, -1, 1);
        achievementData[33].SetReward(Sloot.REWARD_TYPE_COINS, -1, 2500);
        achievementData[33].iconName = "achieveIcon_epicSword";
        achievementData[33].achievementId_IOS = "dq_epicbuy1";
        achievementData[33].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_33";

        achievementData[34].name = "Sit Boo-Boo Sit";
        achievementData[34].desc = "Use your pet's ability 25 times";
        // Pet ability uses have their own goal type, ACHIEVEMENT_TYPE_PET_USE, with a target of
        // 25.
        achievementData[34].SetGoal(Sloot.ACHIEVEMENT_TYPE_PET_USE, -1, 25);
        achievementData[34].SetReward(Sloot.REWARD_TYPE_COINS, 3, 5);
        achievementData[34].iconName = "achieveIcon_usePet";
        achievementData[34].achievementId_IOS = "dq_petaction1";
        achievementData[34].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_34";

        achievementData[35].name = "Snowball Fight!";
        achievementData[35].desc = "Throw 50 Snowballs";
        // ACHIEVEMENT_TYPE_CONSUMABLE_USE entries pass a specific middle value, 25 here and 26 for
        // pet treats below, each with a target of 50. The value 25 also appears in the boss
        // entries, but there it sits alongside a different goal type.
        achievementData[35].SetGoal(Sloot.ACHIEVEMENT_TYPE_CONSUMABLE_USE, 25, 50);
        achievementData[35].SetReward(2, 17, 1);
        achievementData[35].iconName = "achieveIcon_snowballFight";
        achievementData[35].achievementId_IOS = "dq_item_snowball";
        achievementData[35].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_35";

        achievementData[36].name = "Endurance Runner";
        achievementData[36].desc = "Play on 5 consecutive days";
        // The target of 5 matches the "5 consecutive days" in the description, under
        // ACHIEVEMENT_TYPE_LOGIN_STREAK.
        achievementData[36].SetGoal(Sloot.ACHIEVEMENT_TYPE_LOGIN_STREAK, -1, 5);
        achievementData[36].SetReward(2, 18, 1);
        achievementData[36].iconName = "icon_achieve_enduranceRunner";
        achievementData[36].achievementId_IOS = "dq_login1";
        achievementData[36].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_36";

        achievementData[37].name = "Chowing Down";
        achievementData[37].desc = "Feed your pet 50 pet treats";
        achievementData[37].SetGoal(Sloot.ACHIEVEMENT_TYPE_CONSUMABLE_USE, 26, 50);
        achievementData[37].SetReward(2, 19, 1);
        achievementData[37].iconName = "icon_achieve_pet1";
        achievementData[37].achievementId_IOS = "dq_pettreat1";
        achievementData[37].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_37";

        //masterDungeon
        achievementData[38].name = "Mini-Mastery";
        achievementData[38].desc = "Finish a Master node";
        // Master node completion uses ACHIEVEMENT_TYPE_MASTER_COMPLETE_CHUNK with a target of 1,
        // so the first finished node meets it.
        achievementData[38].SetGoal(Sloot.ACHIEVEMENT_TYPE_MASTER_COMPLETE_CHUNK, -1, 1);
        achievementData[38].SetReward(1, 27, 1);
        achievementData[38].iconName = "achievmentIcon_38";
        achievementData[38].achievementId_IOS = "dq_master1";
        achievementData[38].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_38";

        //worldMap
        achievementData[39].name = "Day Tripper";
        achievementData[39].desc = "Finish 10% of the World Map";
        // The world-map ladder uses the goal amounts 10, 50 and 100, matching the percentages in
        // the descriptions. For example, finishing 10% of the map matches a target of 10.
        achievementData[39].SetGoal(Sloot.ACHIEVEMENT_TYPE_WORLD_MAP_COMPLETE, -1, 10);
        achievementData[39].SetReward(5, 5, 5);
        achievementData[39].iconName = "achievmentIcon_39";
        achievementData[39].achievementId_IOS = "dq_map10";
        achievementData[39].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_39";

        achievementData[40].name = "Navigator";
        achievementData[40].desc = "Finish 50% of the World Map";
        achievementData[40].SetGoal(Sloot.ACHIEVEMENT_TYPE_WORLD_MAP_COMPLETE, -1, 50);
        achievementData[40].SetReward(5, 5, 10);
        achievementData[40].iconName = "achievmentIcon_41";  //dont have 40 atm
        achievementData[40].achievementId_IOS = "dq_map50";
        // Clearing this flag keeps entry 40 in the array, still reachable by id, but the final
        // loop leaves it out of sortedAchieves. This assignment must run before that loop to take
        // effect.
        achievementData[40].enabled = false;
        achievementData[40].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_40";

        achievementData[41].name = "Globetrotter";
        achievementData[41].desc = "Finish 100% of the World Map";
        achievementData[41].SetGoal(Sloot.ACHIEVEMENT_TYPE_WORLD_MAP_COMPLETE, -1, 100);
        // The last world-map entry switches its reward to type 6, while the two earlier map
        // entries pass 5.
        achievementData[41].SetReward(6, 18, 1);
        achievementData[41].iconName = "achievmentIcon_41";
        achievementData[41].achievementId_IOS = "dq_map100";
        achievementData[41].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_41";

        //miniboss
        achievementData[42].name = "Eagle Eye";
        achievementData[42].desc = "Win all Archery prizes";
        // The miniboss entries narrow ACHIEVEMENT_TYPE_MINIBOSS_COMPLETE with a specific middle
        // value, 4 here and 106 for the next entry, each with a target of 1.
        achievementData[42].SetGoal(Sloot.ACHIEVEMENT_TYPE_MINIBOSS_COMPLETE, 4, 1);
        achievementData[42].SetReward(Sloot.REWARD_TYPE_COINS, -1, 1000);
        achievementData[42].iconName = "achievmentIcon_42";
        achievementData[42].achievementId_IOS = "dq_mini1";
        achievementData[42].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_42";

        achievementData[43].name = "Horde Hunter";
        achievementData[43].desc = "Win all Goblin Horde prizes";
        achievementData[43].SetGoal(Sloot.ACHIEVEMENT_TYPE_MINIBOSS_COMPLETE, 106, 1);
        achievementData[43].SetReward(Sloot.REWARD_TYPE_COINS, -1, 1500);
        achievementData[43].iconName = "achievmentIcon_43";
        achievementData[43].achievementId_IOS = "dq_challenge1";
        achievementData[43].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_43";

//legenditus
        achievementData[44].name = "The Legend Begins";
        achievementData[44].desc = "Earn your first Legend Level";
        // Legend-level goals use target amounts 1 and 5 under ACHIEVEMENT_TYPE_LEGEND_LEVEL,
        // matching the descriptions. Spending a perk point has its own type.
        achievementData[44].SetGoal(Sloot.ACHIEVEMENT_TYPE_LEGEND_LEVEL, -1, 1);
        achievementData[44].SetReward(Sloot.REWARD_TYPE_COINS, -1, 1000);
        achievementData[44].iconName = "achievmentIcon_44";
        achievementData[44].achievementId_IOS = "dq_legend1";
        achievementData[44].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_44";

        achievementData[45].name = "Perk Up!";
        achievementData[45].desc = "Spend a Perk Point";
        achievementData[45].SetGoal(Sloot.ACHIEVEMENT_TYPE_LEGEND_PERK, -1, 1);
        achievementData[45].SetReward(Sloot.REWARD_TYPE_COINS, -1, 1500);
        achievementData[45].iconName = "achievmentIcon_45";
        achievementData[45].achievementId_IOS = "dq_perk1";
        achievementData[45].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_45";

        achievementData[46].name = "Living Legend";
        achievementData[46].desc = "Earn Legend Level 5";
        achievementData[46].SetGoal(Sloot.ACHIEVEMENT_TYPE_LEGEND_LEVEL, -1, 5);
        // This is the largest coin amount in the table, 10000, for reaching Legend Level 5.
        achievementData[46].SetReward(Sloot.REWARD_TYPE_COINS, -1, 10000);
        achievementData[46].iconName = "achievmentIcon_46";
        achievementData[46].achievementId_IOS = "dq_legend5";
        achievementData[46].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_46";
//World Expansion
        achievementData[47].name = "Dark Forest Explorer";
        achievementData[47].desc = "Make your way to the Dark Forest";
        // From here on, every entry in indexes 47 through 58 sets ACHIEVEMENT_TYPE_TOWN_UNLOCK
        // with -1 and a target of 1. These entries share their goal settings and differ only in
        // their text, reward, icon and identifiers.
        achievementData[47].SetGoal(Sloot.ACHIEVEMENT_TYPE_TOWN_UNLOCK, -1, 1);
        achievementData[47].SetReward(1, 20, 10);
        achievementData[47].iconName = "achievementIcon_47";
        achievementData[47].achievementId_IOS = "dq_explorer1";
        achievementData[47].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_47";

        achievementData[48].name = "Gloom Caverns Explorer";
        achievementData[48].desc = "Make your way to the Gloom Caverns";
        achievementData[48].SetGoal(Sloot.ACHIEVEMENT_TYPE_TOWN_UNLOCK, -1, 1);
        // The exploration rewards each pass a different middle value under reward type 1. Their
        // amounts are 10 here and 5 for the later entries.
        achievementData[48].SetReward(1, 38, 10);
        achievementData[48].iconName = "achievementIcon_48";
        achievementData[48].achievementId_IOS = "dq_explorer2";
        achievementData[48].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_48";

        achievementData[49].name = "Deadly Marsh Explorer";
        achievementData[49].desc = "Make your way to the Deadly Marsh";
        achievementData[49].SetGoal(Sloot.ACHIEVEMENT_TYPE_TOWN_UNLOCK, -1, 1);
        achievementData[49].SetReward(1, 1, 10);
        achievementData[49].iconName = "achievementIcon_49";
        achievementData[49].achievementId_IOS = "dq_explorer3";
        achievementData[49].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_49";

        achievementData[50].name = "Castle Explorer";
        achievementData[50].desc = "Make your way to the Castle";
        achievementData[50].SetGoal(Sloot.ACHIEVEMENT_TYPE_TOWN_UNLOCK, -1, 1);
        achievementData[50].SetReward(1, 3, 10);
        achievementData[50].iconName = "achievementIcon_50";
        achievementData[50].achievementId_IOS = "dq_explorer4";
        achievementData[50].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_50";

        achievementData[51].name = "Dark Castle Explorer";
        achievementData[51].desc = "Make your way to the Dark Castle";
        achievementData[51].SetGoal(Sloot.ACHIEVEMENT_TYPE_TOWN_UNLOCK, -1, 1);
        achievementData[51].SetReward(1, 24, 5);
        achievementData[51].iconName = "achievementIcon_51";
        achievementData[51].achievementId_IOS = "dq_explorer5";
        achievementData[51].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_51";

        achievementData[52].name = "A New Challenge Awaits";
        achievementData[52].desc = "Enter the Daily Dungeon for the first time";
        achievementData[52].SetGoal(Sloot.ACHIEVEMENT_TYPE_TOWN_UNLOCK, -1, 1);
        // This reuses the reward triple's middle value 27, which entry 38 also uses with reward
        // type 1, but with an amount of 5 instead of 1.
        achievementData[52].SetReward(1, 27, 5);
        achievementData[52].iconName = "achievementIcon_52";
        achievementData[52].achievementId_IOS = "dq_dailyDungeon1";
        achievementData[52].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_52";

        achievementData[53].name = "Safe for now";
        achievementData[53].desc = "Reach a Daily Dungeon safe room";
        achievementData[53].SetGoal(Sloot.ACHIEVEMENT_TYPE_TOWN_UNLOCK, -1, 1);
        // The Daily Dungeon entries mix coin rewards of 500 and 2000 with numeric reward types.
        achievementData[53].SetReward(Sloot.REWARD_TYPE_COINS, -1, 500);
        achievementData[53].iconName = "achievementIcon_54";
        achievementData[53].achievementId_IOS = "dq_dailyDungeon2";
        achievementData[53].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_53";

        achievementData[54].name = "Floor Master";
        achievementData[54].desc = "Defeat a boss in the Daily Dungeon";
        achievementData[54].SetGoal(Sloot.ACHIEVEMENT_TYPE_TOWN_UNLOCK, -1, 1);
        achievementData[54].SetReward(Sloot.REWARD_TYPE_COINS, -1, 2000);
        achievementData[54].iconName = "achievementIcon_53";
        achievementData[54].achievementId_IOS = "dq_dailyDungeon3";
        achievementData[54].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_54";

        // Slot 55 is skipped here and filled after slot 58. The array index, not the order of
        // assignment, decides each entry's position.
        achievementData[56].name = "Learning to Dash";
        achievementData[56].desc = "Reach Level 25";
        achievementData[56].SetGoal(Sloot.ACHIEVEMENT_TYPE_TOWN_UNLOCK, -1, 1);
        achievementData[56].SetReward(1, 22, 5);
        achievementData[56].iconName = "achievementIcon_55";
        achievementData[56].achievementId_IOS = "dq_level25";
        achievementData[56].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_56";

        achievementData[57].name = "Dashing is Easy";
        achievementData[57].desc = "Reach Level 60";
        achievementData[57].SetGoal(Sloot.ACHIEVEMENT_TYPE_TOWN_UNLOCK, -1, 1);
        achievementData[57].SetReward(1, 4, 3);
        achievementData[57].iconName = "achievementIcon_56";
        achievementData[57].achievementId_IOS = "dq_level60";
        achievementData[57].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_57";

        achievementData[58].name = "Master Dasher";
        achievementData[58].desc = "Reach Level 100";
        achievementData[58].SetGoal(Sloot.ACHIEVEMENT_TYPE_TOWN_UNLOCK, -1, 1);
        // Reaching Level 100 gives the same reward triple as entry 3 (1, 21, 1).
        achievementData[58].SetReward(1, 21, 1);
        achievementData[58].iconName = "achievementIcon_57";
        achievementData[58].achievementId_IOS = "dq_level100";
        achievementData[58].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_58";

        // This is assigned last, but because it writes into slot 55 it still appears between
        // entries 54 and 56 in sortedAchieves, since the final loop walks the array by index.
        achievementData[55].name = "Wraith Wrecker";
        achievementData[55].desc = "Defeat the Wraith in the Daily Dungeon";
        achievementData[55].SetGoal(Sloot.ACHIEVEMENT_TYPE_TOWN_UNLOCK, -1, 1);
        achievementData[55].SetReward(1, 69, 10);
        achievementData[55].iconName = "icon_bossWraith_dead";
        achievementData[55].achievementId_IOS = "dq_boss7";
        achievementData[55].achievementId_Android = "ANDROID_ACHIEVEMENT_ID_55";
        // This pass runs only after every slot is configured, so it sees each entry's final
        // enabled value. It walks all 59 slots in index order.
        for (i = 0; i < achievementData.Length; i++)
        {
            // Inclusion depends only on the flag as it stands now. Index 40, set false above, is
            // dropped, and every other entry depends on whatever AchievementDef leaves in enabled.
            if (achievementData[i].enabled)
            {
                // This adds a reference to the same object, so later edits to an entry through
                // either collection show up in both.
                sortedAchieves.Add(achievementData[i]);
            }
        }

    }
}
