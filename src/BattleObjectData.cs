/// <summary>
/// Everything a level can spawn, indexed by id: the enemies, props and pickups the waves (WaveData),
/// the daily dungeon, the enviro events (30-59) and the bosses (E.Boss) name. Ids no one names stay
/// empty.
/// </summary>
public class BattleObjectData
{
    /// <summary>
    /// Slots 0 to 108, indexed by id; ids 60 to 98 and 100 to 106 are never assigned and stay null,
    /// which the loot loop below skips.
    /// </summary>
    public BattleObjectDef[] battleObjectData = new BattleObjectDef[109];

    public BattleObjectData()
    {
        // Each entry's first argument repeats its index and its prefab name is "Enemy_" followed
        // by that id; assigning an index twice would silently replace the earlier entry, so each
        // id is set once.
        battleObjectData[0] = new BattleObjectDef(0, "Stump", E.SpawnTypes.Enemy, "Enemy_0", false, 10f, 0.5f, 1f, 0f, 0f, 1, 1);
        battleObjectData[1] = new BattleObjectDef(1, "Bush", E.SpawnTypes.Enemy, "Enemy_1", false, 10f, 0.5f, 1f, 0f, 0f, 1, 1);
        // Moving monsters give a last value in the 0.05 to 0.2 range the kill reward's epic
        // comment names for monsters; the props above pass none.
        battleObjectData[2] = new BattleObjectDef(2, "Shroom", E.SpawnTypes.Enemy, "Enemy_2", true, 35f, 2.5f, 1f, 0f, 1.5f, 2, 2, 0.05f);
        battleObjectData[3] = new BattleObjectDef(3, "Goblin Knight", E.SpawnTypes.Enemy, "Enemy_3", true, 75f, 4f, 1.5f, 0f, 2f, 4, 5, 0.07f);
        battleObjectData[4] = new BattleObjectDef(4, "Snake", E.SpawnTypes.Enemy, "Enemy_4", true, 20f, 1f, 0.5f, 0f, 3.5f, 1, 1, 0.05f);
        battleObjectData[5] = new BattleObjectDef(5, "Goblin", E.SpawnTypes.Enemy, "Enemy_5", true, 20f, 2f, 1.25f, 0f, 2.25f, 1, 1, 0.07f);
        battleObjectData[6] = new BattleObjectDef(6, "Ghost", E.SpawnTypes.Enemy, "Enemy_6", true, 90f, 4f, 1.5f, 0f, 2f, 5, 7, 0.09f);
        battleObjectData[7] = new BattleObjectDef(7, "Spider", E.SpawnTypes.Enemy, "Enemy_7", true, 120f, 3.25f, 1.5f, 0f, 2f, 7, 9, 0.11f);
        battleObjectData[8] = new BattleObjectDef(8, "Thief", E.SpawnTypes.Enemy, "Enemy_8", true, 100f, 3.5f, 1f, 0f, 3f, 6, 8, 0.09f);
        battleObjectData[9] = new BattleObjectDef(9, "Dark Elves", E.SpawnTypes.Enemy, "Enemy_9", true, 150f, 2.5f, 0.5f, 2f, 2.5f, 9, 11, 0.11f);
        battleObjectData[10] = new BattleObjectDef(10, "Bat", E.SpawnTypes.Enemy, "Enemy_10", true, 175f, 1.25f, 0.25f, 0f, 1.75f, 10, 14, 0.13f);
        battleObjectData[11] = new BattleObjectDef(11, "Mud Golem", E.SpawnTypes.Enemy, "Enemy_11", true, 450f, 9f, 1.5f, 0f, 1.5f, 26, 26, 0.15f);
        battleObjectData[12] = new BattleObjectDef(12, "Ooze", E.SpawnTypes.Enemy, "Enemy_12", true, 100f, 5f, 1.5f, 0f, 2f, 6, 9, 0.13f);
        battleObjectData[13] = new BattleObjectDef(13, "Scorpion", E.SpawnTypes.Enemy, "Enemy_13", true, 300f, 6f, 1f, 0f, 2.5f, 17, 22, 0.15f);
        battleObjectData[14] = new BattleObjectDef(14, "Skeleton", E.SpawnTypes.Enemy, "Enemy_14", true, 500f, 7.5f, 1f, 0f, 2f, 29, 29, 0.17f);
        battleObjectData[15] = new BattleObjectDef(15, "Skulls", E.SpawnTypes.Enemy, "Enemy_15", true, 350f, 2f, 0.25f, 0f, 4.5f, 20, 26, 0.17f);
        battleObjectData[16] = new BattleObjectDef(16, "Wizards", E.SpawnTypes.Enemy, "Enemy_16", true, 700f, 4.5f, 0.5f, 2f, 3f, 40, 38, 0.19f);
        battleObjectData[17] = new BattleObjectDef(17, "Ogre", E.SpawnTypes.Enemy, "Enemy_17", true, 1500f, 12f, 1.25f, 0.05f, 2f, 86, 62, 0.2f);
        battleObjectData[18] = new BattleObjectDef(18, "Dark Knight", E.SpawnTypes.Enemy, "Enemy_18", true, 2000f, 9f, 1f, 0f, 2.5f, 114, 89, 0.19f);
        battleObjectData[19] = new BattleObjectDef(19, "Dragon", E.SpawnTypes.Enemy, "Enemy_19", true, 2500f, 6f, 0.6f, 1f, 1.5f, 143, 102, 0.2f);
        // Goblin King and Mo Bat pass 0.5 as the last value, the first bosses' figure in the kill
        // reward's epic comment; the bosses after them pass 1 to 4.
        battleObjectData[20] = new BattleObjectDef(20, "Goblin King", E.SpawnTypes.Enemy, "Enemy_20", true, 500f, 6f, 2f, 0f, 2f, 20, 35, 0.5f);
        battleObjectData[21] = new BattleObjectDef(21, "Mo Bat", E.SpawnTypes.Enemy, "Enemy_21", true, 2000f, 8f, 2f, 0f, 2f, 57, 100, 0.5f);
        battleObjectData[22] = new BattleObjectDef(22, "Ooze Queen", E.SpawnTypes.Enemy, "Enemy_22", true, 5000f, 10f, 2f, 0f, 2f, 114, 200, 1f);
        battleObjectData[23] = new BattleObjectDef(23, "Swamp Monster", E.SpawnTypes.Enemy, "Enemy_23", true, 10000f, 12f, 2f, 0f, 2f, 286, 500, 2f);
        battleObjectData[24] = new BattleObjectDef(24, "Demon Knight", E.SpawnTypes.Enemy, "Enemy_24", true, 20000f, 14f, 2f, 0f, 2f, 571, 1000, 3f);
        battleObjectData[25] = new BattleObjectDef(25, "Lich", E.SpawnTypes.Enemy, "Enemy_25", true, 50000f, 16f, 2f, 0f, 2f, 1429, 2500, 4f);
        // Entries 26 to 30, 39, the props from 43 and the enviro spawns from 54 pass no last
        // value, leaving it to the constructor's default.
        battleObjectData[26] = new BattleObjectDef(26, "Golden Pigeon", E.SpawnTypes.Enemy, "Enemy_26", true, 50f, 1f, 1f, 0f, 3f, 10, 25);
        battleObjectData[27] = new BattleObjectDef(27, "Were Rabbit", E.SpawnTypes.Enemy, "Enemy_27", true, 250f, 4f, 1f, 0f, 2.5f, 50, 125);
        battleObjectData[28] = new BattleObjectDef(28, "White Sasquatch", E.SpawnTypes.Enemy, "Enemy_28", true, 750f, 14f, 1.75f, 0f, 2f, 100, 375);
        battleObjectData[29] = new BattleObjectDef(29, "Mutant Frog", E.SpawnTypes.Enemy, "Enemy_29", true, 650f, 8f, 0.75f, 2f, 2.75f, 200, 500);
        battleObjectData[30] = new BattleObjectDef(30, "Flying Books", E.SpawnTypes.Enemy, "Enemy_30", true, 500f, 6f, 0.5f, 0f, 3.75f, 350, 750);
        // Entries of type Item never fight: in BattleObject an item reaching the hero dies at
        // once, and its kill is not counted towards monster achievements or crusades.
        battleObjectData[31] = new BattleObjectDef(31, "Gold Pouch", E.SpawnTypes.Item, "Enemy_31", false, 1f, 0f, 0f, 0f, 2f, 0, 50);
        battleObjectData[32] = new BattleObjectDef(32, "Gold Bag", E.SpawnTypes.Item, "Enemy_32", false, 1f, 0f, 0f, 0f, 2f, 0, 250);
        battleObjectData[33] = new BattleObjectDef(33, "XP Pouch", E.SpawnTypes.Item, "Enemy_33", false, 1f, 0f, 0f, 0f, 2f, 25, 0);
        battleObjectData[34] = new BattleObjectDef(34, "XP Bag", E.SpawnTypes.Item, "Enemy_34", false, 1f, 0f, 0f, 0f, 2f, 125, 0);
        battleObjectData[35] = new BattleObjectDef(35, "Bronze Chest", E.SpawnTypes.Item, "Enemy_35", false, 1f, 0f, 0f, 0f, 2f, 0, 0);
        battleObjectData[36] = new BattleObjectDef(36, "Silver Chest", E.SpawnTypes.Item, "Enemy_36", false, 1f, 0f, 0f, 0f, 2f, 0, 0);
        battleObjectData[37] = new BattleObjectDef(37, "Gold Chest", E.SpawnTypes.Item, "Enemy_37", false, 1f, 0f, 0f, 0f, 2f, 0, 0);
        battleObjectData[38] = new BattleObjectDef(38, "Epic Chest", E.SpawnTypes.Item, "Enemy_38", false, 1f, 0f, 0f, 0f, 2f, 0, 0);
        battleObjectData[39] = new BattleObjectDef(39, "Demon Cherub", E.SpawnTypes.Enemy, "Enemy_39", true, 3000f, 18f, 1.25f, 2f, 2f, 600, 1500);
        battleObjectData[40] = new BattleObjectDef(40, "Baby Bat", E.SpawnTypes.Enemy, "Enemy_40", true, 85f, 1f, 0.25f, 0f, 1.5f, 5, 6, 0.13f);
        battleObjectData[41] = new BattleObjectDef(41, "Red Ooze", E.SpawnTypes.Enemy, "Enemy_41", true, 200f, 5f, 1.5f, 0f, 2f, 11, 15, 0.13f);
        battleObjectData[42] = new BattleObjectDef(42, "Gold Ooze", E.SpawnTypes.Enemy, "Enemy_42", true, 300f, 5f, 1.5f, 0f, 2f, 17, 22, 0.13f);
        battleObjectData[43] = new BattleObjectDef(43, "Gem", E.SpawnTypes.Enemy, "Enemy_43", false, 25f, 0.5f, 1f, 0f, 0f, 1, 4);
        battleObjectData[44] = new BattleObjectDef(44, "Dark Bush", E.SpawnTypes.Enemy, "Enemy_44", false, 15f, 0.5f, 1f, 0f, 0f, 1, 2);
        battleObjectData[45] = new BattleObjectDef(45, "Rock", E.SpawnTypes.Enemy, "Enemy_45", false, 25f, 0.8f, 1f, 0f, 0f, 1, 4);
        battleObjectData[46] = new BattleObjectDef(46, "Barrier", E.SpawnTypes.Enemy, "Enemy_46", false, 35f, 0.25f, 1f, 0f, 0f, 2, 4);
        battleObjectData[47] = new BattleObjectDef(47, "Weed", E.SpawnTypes.Enemy, "Enemy_47", false, 10f, 0.5f, 1f, 0f, 0f, 1, 4);
        battleObjectData[48] = new BattleObjectDef(48, "Vines", E.SpawnTypes.Enemy, "Enemy_48", false, 50f, 0.5f, 1f, 0f, 0f, 3, 6);
        battleObjectData[49] = new BattleObjectDef(49, "Beige Pot", E.SpawnTypes.Enemy, "Enemy_49", false, 25f, 0.5f, 1f, 0f, 0f, 1, 6);
        battleObjectData[50] = new BattleObjectDef(50, "Armor Suit", E.SpawnTypes.Enemy, "Enemy_50", false, 75f, 0.5f, 1f, 0f, 0f, 4, 9);
        battleObjectData[51] = new BattleObjectDef(51, "Bones", E.SpawnTypes.Enemy, "Enemy_51", false, 50f, 0.5f, 1f, 0f, 0f, 3, 8);
        battleObjectData[52] = new BattleObjectDef(52, "Purple Pot", E.SpawnTypes.Enemy, "Enemy_52", false, 25f, 0.5f, 1f, 0f, 0f, 1, 7);
        battleObjectData[53] = new BattleObjectDef(53, "Item Pouch", E.SpawnTypes.Item, "Enemy_53", false, 1f, 0f, 0f, 0f, 2f, 0, 0);

        // Spawned by the enviro events.
        battleObjectData[54] = new BattleObjectDef(54, "Knight Statue", E.SpawnTypes.Enemy, "Enemy_54", true, 400f, 7f, 1.25f, 1f, 1.5f, 25, 30);
        // The enviro spawns are listed as ordinary enemies; nothing here marks them apart from the
        // others.
        battleObjectData[55] = new BattleObjectDef(55, "Gargoyle", E.SpawnTypes.Enemy, "Enemy_55", true, 600f, 8f, 1f, 1f, 2.5f, 35, 40);
        battleObjectData[56] = new BattleObjectDef(56, "Puddle Head", E.SpawnTypes.Enemy, "Enemy_56", true, 150f, 3f, 1f, 0f, 2f, 8, 10);
        battleObjectData[57] = new BattleObjectDef(57, "Jumping Fish", E.SpawnTypes.Enemy, "Enemy_57", true, 80f, 2f, 1f, 0f, 3f, 5, 6);
        battleObjectData[58] = new BattleObjectDef(58, "Rolling Globe", E.SpawnTypes.Enemy, "Enemy_58", true, 200f, 10f, 2f, 0f, 3.5f, 10, 15);
        battleObjectData[59] = new BattleObjectDef(59, "Bug Swarm", E.SpawnTypes.Enemy, "Enemy_59", true, 60f, 1f, 0.5f, 0f, 2.5f, 4, 5);

        // Daily dungeon bosses.
        battleObjectData[99] = new BattleObjectDef(99, "Wraith", E.SpawnTypes.Enemy, "Enemy_99", true, 30000f, 15f, 2f, 0f, 2f, 2000, 1000);
        // The dungeon bosses take ids past the gap after 59, at 99, 107 and 108.
        battleObjectData[107] = new BattleObjectDef(107, "Stone Dragon", E.SpawnTypes.Enemy, "Enemy_107", true, 40000f, 16f, 2f, 1f, 1.5f, 2500, 1200);
        battleObjectData[108] = new BattleObjectDef(108, "Captain", E.SpawnTypes.Enemy, "Enemy_108", true, 25000f, 14f, 1.5f, 0f, 2.5f, 1800, 900);

        // isBoss is set after all entries exist; each id listed must be assigned above, or
        // indexing a null slot here throws. Entries 26 to 30 are left out, so they count as
        // ordinary enemies.
        int[] bosses = new int[] { 20, 21, 22, 23, 24, 25, 99, 107, 108 };
        // This marking has to come before the loot loop, which reads isBoss; moved after it,
        // bosses would get table 0 or 1.
        for (int i = 0; i < bosses.Length; i++)
            battleObjectData[bosses[i]].isBoss = true;

        // Loot tables (LootTable/DropTables_0): 0 props, 1 monsters, 2 bosses, 3 chests and pouches.
        for (int i = 0; i < battleObjectData.Length; i++)
        {
            // Every assigned definition gets one table, chosen once here.
            BattleObjectDef def = battleObjectData[i];
            // Skips the ids left null.
            if (def == null)
                continue;
            // The tests run in order, item, boss, stationary, then monster: Gold Chest (37) is an
            // Item and gets 3, Lich (25) is a boss and gets 2, and an Enemy that is neither gets 0
            // or 1 by its isStationary as the definition holds it.
            if (def.type == E.SpawnTypes.Item)
                def.lootTableIds = new int[] { 3 };
            else if (def.isBoss)
                def.lootTableIds = new int[] { 2 };
            else if (def.isStationary)
                def.lootTableIds = new int[] { 0 };
            else
                def.lootTableIds = new int[] { 1 };
        }
    }
}
