/*
 * Cross-checks the game's static data: each test builds the data classes it needs afresh, walks
 * the ids one table stores (modes' prizes and levels, levels' waves and events, prizes' rewards,
 * waves' enemies, map nodes, loot tables, item descriptions) and asserts that each resolves to a
 * real entry of the table it points at. Some tests add rules on the entry found, such as a prize
 * being repeatable or a prefab holding an Enemy. Many asserts carry the offending id in their
 * message, so one failing run shows which entry breaks the rule.
 */
using System;
using System.Collections.Generic;
using Xunit;

// The ids one data table names must exist in the table they point at.
public class DataTablesTests : SceneTest
{
    /// <summary>
    /// Both prize slots of every mode are checked; -1 marks a slot with no prize and is skipped.
    /// </summary>
    [Fact]
    public void EveryModePaysItsOwnExistingPrizes()
    {
        PrizeDef[] prizes = new PrizeData().data;
        // Holds every prize id seen across all modes, so Add returns false the second time an id
        // turns up, whether in another mode or in the same mode's other slot.
        HashSet<int> paid = new HashSet<int>();
        foreach (GameModeDef mode in new GameModeData().gameModeData)
        {
            foreach (int prize in new int[] { mode.finishPrizeID, mode.masteredPrizeID })
            {
                if (prize == -1)
                    continue;
                // An id past either end of the prize table throws here instead of failing the
                // assert; the test fails either way.
                Assert.NotNull(prizes[prize]);
                // A prize is paid once, so two modes naming it leave one of them paying nothing.
                Assert.True(paid.Add(prize), "mode " + mode.id + " shares prize " + prize);
            }
        }
    }

    /// <summary>
    /// Three checks: mode level ids fall inside the level table, level wave ids point at non-null
    /// waves, and each level event's dialog id is below the dialog table's length.
    /// </summary>
    [Fact]
    public void LevelsModesAndWavesNameExistingEntries()
    {
        LevelDef[] levels = new LevelData().levelData;
        WaveDef[] waves = new WaveData().waveData;
        EventData events = new EventData();
        foreach (GameModeDef mode in new GameModeData().gameModeData)
        {
            foreach (int level in mode.levelIds)
                Assert.InRange(level, 0, levels.Length - 1);
        }
        foreach (LevelDef level in levels)
        {
            foreach (int wave in level.waveIDs)
                Assert.NotNull(waves[wave]);
            foreach (EventTrigger trigger in level.eventTriggers)
            {
                EventDef ev = events.eventData[trigger.eventId];
                Assert.True(ev.dialogId < new DialogData().data.Length);
            }
        }
    }

    [Fact]
    public void DailyLoginAndDungeonPrizesCanBeWonAgain()
    {
        PrizeDef[] prizes = new PrizeData().data;
        // Covers ids 250 to 254 and 260 to 280, 26 prizes in all; the check below leaves out 255
        // to 259, so 257, for one, is not checked.
        for (int id = 250; id <= 280; id++)
        {
            if (id > 254 && id < 260)
                continue;
            Assert.True(prizes[id].awardedMultipleTimes, "prize " + id);
        }
    }

    [Fact]
    public void PrizesGrantItemsPetsGearKeyItemsAndUnlocksThatExist()
    {
        int keyItems = new KeyItemData().keyItemData.Length;
        int unlocks = new SpecialUnlockData().data.Length;
        UseItemDef[] items = new UseItemData().useItemData;
        PetDef[] pets = new PetData().petData;
        GearManager gear = new GearManager();
        foreach (PrizeDef prize in new PrizeData().data)
        {
            // The prize table has gaps, and null entries are skipped.
            if (prize == null)
                continue;
            // prizeValue is read as the reward's id in its own table; a prize type that none of
            // the ifs below names passes unchecked.
            int id = (int)prize.prizeValue;
            if (prize.prizeType == PrizeTypes.Item)
                Assert.True(id >= 0 && id < items.Length && items[id] != null, "prize " + prize.id);
            if (prize.prizeType == PrizeTypes.Pet)
                Assert.True(id >= 0 && id < pets.Length && pets[id] != null, "prize " + prize.id);
            // Gear is found through a fresh GearManager instead of by index, so only GetGearByID's
            // answer counts.
            if (prize.prizeType == PrizeTypes.Gear)
                Assert.True(gear.GetGearByID(id) != null, "prize " + prize.id);
            // Key items and special unlocks are checked by range only, not for a null entry.
            if (prize.prizeType == PrizeTypes.KeyItem)
                Assert.InRange((int)prize.prizeValue, 0, keyItems - 1);
            if (prize.prizeType == PrizeTypes.SpecialUnlock)
                Assert.InRange((int)prize.prizeValue, 0, unlocks - 1);
        }
    }

    [Fact]
    public void SpawnedEnemiesExistAndTheirPrefabsLoadAsEnemies()
    {
        BattleObjectDef[] enemies = new BattleObjectData().battleObjectData;
        WaveDef[] waves = new WaveData().waveData;
        // Game's ooze and baby bat events (12, 40), its enemy event (30-59), the pickup item's 26-28, the bosses.
        List<int> ids = new List<int> { 12, 40 };
        // Adds 26 through 59, 34 ids; 40 is among them as well as in the list above, and checking
        // an id twice changes nothing.
        for (int id = 26; id < 60; id++)
            ids.Add(id);
        // Each value of E.Boss is taken as an enemy id.
        foreach (int boss in Enum.GetValues(typeof(E.Boss)))
            ids.Add(boss);
        foreach (LevelDef level in new LevelData().levelData)
        {
            // Every wave of every level adds both its spawned and its static enemy ids.
            foreach (int wave in level.waveIDs)
            {
                ids.AddRange(waves[wave].spawnIDS);
                ids.AddRange(waves[wave].staticIDS);
            }
        }
        foreach (int id in ids)
        {
            // -1 is skipped as no enemy.
            if (id == -1)
                continue;
            Assert.True(id < enemies.Length && enemies[id] != null, "enemy " + id);
            // A prefab with no listing loads as a blank BattleObject, with no Enemy to take hits.
            Assert.True(enemies[id].GetPrefab().GetComponent<Enemy>() != null, enemies[id].prefab);
        }
    }

    [Fact]
    public void MapNodesNameExistingNodesPrizesAndModes()
    {
        MapNodeDef[] nodes = new MapNodeData().mapData;
        PrizeDef[] prizes = new PrizeData().data;
        GameModeDef[] modes = new GameModeData().gameModeData;
        // These predicates accept an id only inside the table and on a non-null entry, so -1 or
        // nodes.Length fails.
        Predicate<int> node = id => id >= 0 && id < nodes.Length && nodes[id] != null;
        Predicate<int> prize = id => id >= 0 && id < prizes.Length && prizes[id] != null;
        foreach (int id in GameDetails.mapNodePath)
            Assert.True(node(id), "path node " + id);
        foreach (MapNodeDef def in nodes)
        {
            // requiredNodes is a 2D table whose column 0 holds the needed node id; a null table is
            // skipped.
            for (int i = 0; def.requiredNodes != null && i < def.requiredNodes.GetLength(0); i++)
                Assert.True(node(def.requiredNodes[i, 0]), "node " + def.id + " needs " + def.requiredNodes[i, 0]);
            // A missing prize list counts as empty.
            foreach (int id in def.mapNodePrizes ?? new int[0])
                Assert.True(prize(id), "node " + def.id + " prize " + id);
            foreach (int id in def.mapFoundPrize ?? new int[0])
                Assert.True(prize(id), "node " + def.id + " found prize " + id);
            if (def.tierRewards != null)
            {
                // A consolation tier draws from one row of both tables; the same prize can be drawn again.
                Assert.Equal(def.tierRewards.GetLength(1), def.prizeChances.GetLength(1));
                // tierRewards needs one row for each row of scoreNeeded, e.g. three rows in
                // scoreNeeded need three rows of rewards.
                Assert.Equal(def.scoreNeeded.GetLength(0), def.tierRewards.GetLength(0));
                // foreach over a 2D array visits every cell, so each consolation prize in every
                // row and column must exist and be repeatable.
                foreach (int id in def.tierRewards)
                    Assert.True(prize(id) && prizes[id].awardedMultipleTimes, "node " + def.id + " consolation " + id);
            }
            // Only nodes that are not Story, Shop or Dungeon are read as mode nodes: subTypeID
            // must name a mode, and masterModeId may be -1 for none.
            if (def.nodeType != E.NodeType.Story && def.nodeType != E.NodeType.Shop && def.nodeType != E.NodeType.Dungeon)
            {
                Assert.True(def.subTypeID < modes.Length && modes[def.subTypeID] != null, "node " + def.id + " mode " + def.subTypeID);
                Assert.True(def.masterModeId < modes.Length && (def.masterModeId == -1 || modes[def.masterModeId] != null), "node " + def.id + " master " + def.masterModeId);
            }
        }
    }

    [Fact]
    public void DropTablesRollOnlyTheirOwnItemsOfKindsThatPayAndEveryNamedTableExists()
    {
        DropTables file = XMLUtil.LoadXMLAsFromResources<DropTables>("LootTable/DropTables_0", false);
        UseItemDef[] useItems = new UseItemData().useItemData;
        foreach (LootTable table in file.tables)
        {
            foreach (Item item in table.items)
            {
                // Game.ProcessLootDrops pays use items (by id, below 1000), runes (1000, 1001) and chests (2000-2002).
                int kind = (int)item.type;
                // A use item's enum member must equal its data name with spaces and apostrophes
                // taken out, so a name "Ab C'd" matches member AbCd; kind also indexes the use
                // item table, so it must be in range.
                if (kind < 1000)
                    Assert.Equal(item.type.ToString(), useItems[kind].name.Replace(" ", "").Replace("'", ""));
                else
                    Assert.True(kind <= 1001 || (kind >= 2000 && kind <= 2002), "table " + table.id + " " + item.type);
            }
        }
        foreach (LevelDef level in new LevelData().levelData)
        {
            // Each level's loot table id must name a table in the file; -1 is skipped.
            foreach (int id in level.lootTableIds)
                Assert.True(id == -1 || file.GetTableOfId(id) != null, "level " + level.id + " table " + id);
        }
        // Seeds UnityEngine.Random so that rolls drawing from it repeat from run to run.
        UnityEngine.Random.InitState(4);
        foreach (BattleObjectDef def in new BattleObjectData().battleObjectData)
        {
            // The enemy table has gaps, and null entries are skipped.
            if (def == null)
                continue;
            LootTable[] tables;
            file.GetTablesOfIds(def.lootTableIds, out tables);
            // The assert needs one table back for each loot table id the enemy lists.
            Assert.Equal(def.lootTableIds.Length, tables.Length);
            List<Item> drops = new List<Item>();
            // All 300 rolls add to one list through ref, so the enemy passes NotEmpty if any roll
            // drops anything.
            for (int i = 0; i < 300; i++)
                file.TablesRoll(tables, ref drops, def);
            Assert.NotEmpty(drops);
            // Every drop must be an item of one of the enemy's own tables.
            foreach (Item item in drops)
                Assert.Contains(tables, t => t.items.Contains(item));
        }
    }

    [Fact]
    public void AVolleyItemFiresTheShotsItsDescriptionNames()
    {
        // UseItemManager hands values to the item's VolleyLauncher, which fires values[0] shots.
        foreach (UseItemDef item in new UseItemData().useItemData)
        {
            // A null item or null description becomes an empty string and does not match; only
            // descriptions starting with "Fires", a number and a space are checked, e.g. "Fires 3
            // ..." needs values[0] == 3.
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(item == null ? "" : item.desc + "", @"^Fires (\d+) ");
            if (m.Success)
                Assert.True(int.Parse(m.Groups[1].Value) == item.values[0], item.name);
        }
    }
}
