// The daily dungeon (issue 10): from the world map's dungeon node a run reaches its first distance
// prize and the bosses closing its sets; the rules of its asset, floors and loops, the hub's shop,
// the prizes, the re-entry wait and a day whose dungeon is not valid.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class DungeonTests : SceneTest
{
    public DungeonTests()
    {
        StartGame(600);
        CloseNotices();
        UnityEngine.Random.InitState(7);
    }

    static GameObject Popup(string name) { return GameObject.Find(Cam + name + "(Clone)"); }

    static string Text(GameObject root, string path) { return root.transform.Find(path).GetComponent<UILabel>().text; }

    static void Click(GameObject root, string path) { Click(root.transform.Find(path).gameObject); }

    [Fact]
    public void FromTheMapNodeTheDungeonRunsToItsFirstPrizeAndItsBosses()
    {
        Player.DungeonInfo.AccumulatedDistance = 300;   // run earlier today
        Player.staticAttribs[(int)E.Attribs.MaxHP] = 1000;            // a hero with the life and the
        Player.staticAttribs[(int)E.Attribs.BlockDamage] = 100000;    // block damage for the bosses
        Player.crusades.Add(new CrusadeDef("Clear 3 Daily Dungeon floors", CrusadeType.DungeonFloor, 3, PrizeTypes.EpicCoins, 10));
        Game.MapM.DoNodeAction(Game.MapM.GetMapNodeByID(68));
        Click(Popup("popupDungeonMain"), "buttonEnter");
        Assert.Equal(E.GameModes.DailyDungeon, Game.ActiveGameMode.gameType);
        Assert.Equal("lv. 1", Text(Cam + "panelHUD/containerDailyDLev/labelLevel"));

        // The hero runs and strikes (taps on the right half) until the prize chest ahead opens.
        GameObject reward = RunTo(() => Popup("popupDungeonFinal"), 400);
        Assert.Equal(1, Player.DungeonInfo.AwardedPrizes);
        Assert.StartsWith("You've Received", Text(reward, "container/parentItem/labelReward"));
        Assert.Equal("Dash another [00FF00]333m[-] to earn the next one!", Text(reward, "container/labelItemStatus"));
        Assert.True(Game.Clock.isPaused);

        Click(reward, "container/buttonOkay");
        Assert.Null(Popup("popupDungeonFinal"));
        Assert.False(Game.Clock.isPaused);

        // The boss wave closing the first set brings the wraith, which moves by its states and
        // throws its sonic wave; the hero blocks until it falls (his block hurts it) and goes on from
        // the hub to the second set, whose boss wave brings the stone dragon.
        RunTo(() => GameObject.Find("Enemies/Enemy_99(Clone)"), 400);
        RunTo(() => GameObject.Find("GAME_DO_NOT_CHANGE/GenericsParent/Proj_SonicWave"), 100, 100);
        Click(RunTo(() => GameObject.Find(Cam + "panelHUD/containerDailyDHub/buttonHub"), 400, 100));
        Assert.Equal(CrusadeStatus.collectedAward, Player.crusades[0].status);   // its three floors cleared
        RunTo(() => GameObject.Find("Enemies/Enemy_107(Clone)"), 2000);
        StandIn.RunFrames(300);
        Assert.DoesNotContain("Exception", log.ToString());
    }

    // Runs, the hero striking (or blocking, with x on the left half), until found gives an object;
    // the object.
    static GameObject RunTo(Func<GameObject> found, int taps, int x = 600)
    {
        GameObject go = null;
        for (int i = 0; i < taps && go == null; i++)
        {
            StandIn.Tap(x, 900);
            StandIn.RunFrames(15);
            go = found();
        }
        Assert.NotNull(go);
        return go;
    }

    // The shipped asset (Resources/DailyDungeonDefs/TestDungeon_1) is exactly what these editor calls
    // build: two sets of three floors of three waves, a fourth wave on each last floor, a rule for
    // the second set; enemy waves of Goblins (a Snake or Shroom added on the second), level ends,
    // the wraith closing the first set and the stone dragon the second.
    static DailyDungeonEditorDef BuildTestDungeon()
    {
        DailyDungeonEditorDef d = new DailyDungeonEditorDef();
        d.name = "Test Dungeon";
        d.description = "Three floors of the goblin hills with the wraith, then three of the dark forest with the stone dragon.";
        d.CreateEmpty(2, 3, 3);
        d.currentLevelSetIndex = 0; d.AddWave(2);
        d.currentLevelSetIndex = 1; d.AddWave(2); d.AlterGameRules(1);
        string[] desc = { "The goblin hills", "The dark forest: no blocking" };
        for (int set = 0; set < 2; set++)
        {
            d.currentLevelSetIndex = set;
            DailyDungeonEditorLevelSet s = d.currentSet;
            s.levelSetDescription = desc[set];
            s.baseDistance = 10 + 10 * set; s.distanceModifier = 1f; s.baseSpawnRate = 5; s.spawnRateModifier = 0.1f;
            for (int lev = 0; lev < 3; lev++)
            {
                s.LevelEnviros[lev] = set == 0 ? E.LevelEnviro.GoblinHills : E.LevelEnviro.DarkForest;
                int last = s.waveStats[lev].Count - 1;
                for (int w = 0; w < last; w++)
                {
                    if (w == 1)
                        s.waveStats[lev][w].AddWave();
                    for (int k = 0; k < s.waveStats[lev][w].waveStats.Count; k++)
                    {
                        WaveStatEditor e = s.waveStats[lev][w].waveStats[k];
                        e.type = E.WaveType.Enemy; e.spawnChance = 1; e.spawnCount = 1; e.minLevel = 1; e.maxLevel = 2;
                        e.enemyType = k == 0 ? E.Enemies.Goblin : set == 0 ? E.Enemies.Snake : E.Enemies.Shroom;
                    }
                }
                WaveStatEditor end = s.waveStats[lev][last].waveStats[0];
                if (lev == 2) { end.type = E.WaveType.Boss; end.bossType = set == 0 ? E.Boss.Wraith : E.Boss.StoneDragon; }
                else { end.type = E.WaveType.Misc; end.miscType = E.Misc.Levelend; }
            }
            d.Recalc();
        }
        d.currentLevelSetIndex = 0;
        return d;
    }

    [Fact]
    public void TheAssetIsWhatTheEditorBuildsAndPlaysItsFloorsSetsAndLoops()
    {
        using (MemoryStream m = new MemoryStream())
        {
            new BinaryFormatter().Serialize(m, BuildTestDungeon());
            Assert.Equal(Resources.Load<TextAsset>("DailyDungeonDefs/TestDungeon_1").text, Convert.ToBase64String(m.ToArray()));
        }

        Game.StartDailyD();
        DailyDungeonDef dd = Game.DailyDungeon;
        Assert.True(Game.DungeonSettings.Valid);
        Assert.Equal(2, dd.levelSets.Length);
        Assert.True(dd.ThereAreNoRules());
        // A rule added in the editor is the one the second set plays by.
        Assert.Equal(1, dd.levelSets[1]._GameModeDef.modeRules[(int)ModeRules.NoBlock]);
        // A one-entry enemy wave spawns from two entries with the same levels.
        WaveDef wave = dd.levelSets[0].waveDefs[0][0];
        Assert.Equal(new[] { 5, 5 }, wave.spawnIDS);
        Assert.Equal(new[] { 2, 2 }, wave.spawnMaxLevel);
        LevelDef bossFloor = dd.levelSets[1]._LevelDefs[2];
        Assert.Equal("icon_boss_rockdragon", bossFloor.bossIcon);
        Assert.True(bossFloor.lastLevOfSet);

        // Past a set's last floor the next set starts with the hub; past the last set every set
        // loops with its floors renumbered and richer rewards.
        for (int i = 0; i < 3; i++)
            dd.UpdateLevelProgress();
        Assert.True(dd.showDailyDungeonHub);
        Assert.Equal("Test Dungeon 4", dd.curLevelDef.name);
        Assert.Same(dd.levelSets[1]._GameModeDef, Game.ActiveGameMode);
        for (int i = 0; i < 3; i++)
            dd.UpdateWaveDefProgress();
        Assert.Equal(2, dd.curLevSet.curWaveDefIndex);
        for (int i = 0; i < 3; i++)
            dd.UpdateLevelProgress();
        Assert.Equal(0, dd.curLevelSetIndex);
        Assert.Equal(7, dd.curLevelDef.dailyDungeonLev);
        Assert.Equal(2f, dd.levelSets[0]._GameModeDef.goldMultiple);
    }

    [Fact]
    public void TheHubShopSellsOnceAndRefillsOnlyWhatIsPaidFor()
    {
        Player.CurrencyGold = 50;
        Player.CurrencyEpicCoins = 3;
        Player.curUseItems[0] = 0;          // HP Potions, 100 gold each
        Player.ownedUseItems[0] = 1;
        Game.StartDailyD();
        Game.PlayerM.IncrementStamina(-40);
        // As the level manager does after a set's last floor.
        Game.EnviroM.ShowDailyDungeonHub(true, false);
        Game.UI.hud.HideStuffForHub(true);
        StandIn.RunFrames(5);

        Vector3 fountain = Camera.main.WorldToViewportPoint(GameObject.Find("Enviros/enviro_6/fountain").transform.position);
        StandIn.Tap(fountain.x * Screen.width, fountain.y * Screen.height);
        StandIn.RunFrames(2);
        GameObject shop = Popup("popupDungeonFountain");
        Assert.Equal("Refill [4CFF4C] 40 HP[-]?", Text(shop, "container/parentRefill/refill0/labelRefill"));

        // Too little gold: the not-enough popup, nothing spent, the shop still open to buy.
        Click(shop, "container/parentShop/buttonBuy");
        Assert.Equal("Need Gold", Text(Popup("popupConfirmation"), "labelTitle"));
        Assert.Equal(50, Player.CurrencyGold);
        Click(shop, "container/parentRefill/refill0/buttonRefill");
        Assert.Equal(3, Player.CurrencyEpicCoins);

        Player.CurrencyGold = 6000;
        Player.CurrencyEpicCoins = 50;
        Click(shop, "container/parentRefill/refill0/buttonRefill");
        Assert.Equal(10, Player.CurrencyEpicCoins);
        Assert.Equal(Game.PlayerM.GetAttribValue(E.Attribs.MaxHP, true, false), Game.PlayerM.GetStamina());
        string name = Text(shop, "container/parentShop/labelItemName");
        Click(shop, "container/parentShop/buttonBuy");
        Assert.InRange(Player.CurrencyGold, 1000, 1050);   // 5000 spent; the spending achievement pays 50
        Assert.False(shop.transform.Find("container/parentShop/buttonBuy").GetComponent<BoxCollider>().enabled);
        Click(shop, "container/parentShop/parentItems/item1");
        Assert.Equal(name, Text(shop, "container/parentShop/labelItemName"));

        // More storage than refills top up (a perk): the item refill still asks for what is missing.
        Click(shop, "buttonClose");
        Player.staticAttribs[(int)E.Attribs.MaxUseItems] = 8;
        Player.ownedUseItems[0] = 6;
        StandIn.Tap(fountain.x * Screen.width, fountain.y * Screen.height);
        StandIn.RunFrames(2);
        Assert.Equal("200", Text(Popup("popupDungeonFountain"), "container/parentRefill/refill2/buttonRefill/labelGold"));
        Click(Popup("popupDungeonFountain"), "buttonClose");

        // An item priced in Epic coins is offered as far as the Epic coins go, whatever the gold.
        Player.curUseItems[0] = 46;
        Player.CurrencyGold = 0;
        Player.CurrencyEpicCoins = 1000;
        StandIn.Tap(fountain.x * Screen.width, fountain.y * Screen.height);
        StandIn.RunFrames(2);
        Assert.Equal((8 * Game.UseItemM.GetItemById(46).cost).ToString(), Text(Popup("popupDungeonFountain"), "container/parentRefill/refill2/buttonRefill/labelGold"));
        Click(Popup("popupDungeonFountain"), "buttonClose");

        // Leaving the hub sends the hero on to the next set's first floor.
        Click(GameObject.Find("UI Root/Camera/panelHUD"), "containerDailyDHub/buttonHub");
        Assert.False(Game.PlayerM.atDailyDungeonHub);
        Assert.Equal(0, Game.EnviroM.CurEnviroIndex);
    }

    [Fact]
    public void EachDistancePrizeIsAwardedOnce()
    {
        Game.StartDailyD();
        DailyDungeonDef dd = Game.DailyDungeon;
        int[] awarded = new int[4];
        foreach (float dist in new float[] { 320, 330, 340, 700, 710, 997, 1200 })
        {
            dd.totalAccumulatedDist = dist;
            dd.CheckPrizesAndSaveProgress();
            awarded[Player.DungeonInfo.AwardedPrizes]++;
        }
        Assert.Equal(new[] { 1, 2, 2, 2 }, awarded);
        Assert.Equal(1, Game.CurPlayerInv.items[(int)UseableItemType.LootChestTier3]);
        var chests = new System.Collections.Generic.List<DungeonPrizeChest>();
        foreach (GameObject root in StandIn.Roots())
            chests.AddRange(root.GetComponentsInChildren<DungeonPrizeChest>());
        Assert.Equal(new[] { false, false, true }, chests.ConvertAll(c => c.isFinal).ToArray());

        // The final chest shows the dungeon's reward.
        chests[2].Open();
        Assert.Equal("Congratulations", Text(Popup("popupDungeonFinal"), "container/labelItemStatus"));
    }

    [Fact]
    public void LeavingSetsAWaitByDistanceANewDayClearsItAndAnInvalidDungeonIsNotOffered()
    {
        Game.StartDailyD();
        Game.DailyDungeon.currentAccumulatedDist = 100;
        Game.DailyDungeon.totalAccumulatedDist = 100;
        Game.StopGame(false, 0);
        StandIn.RunFrames(10);
        int wait = Player.DungeonInfo.GetSecondsTillNextRun();
        Assert.InRange(wait, 390, 400);   // 4 s a metre

        Game.UI.ShowPanel(UIManager.Panels.WorldMap);
        Game.MapM.DoNodeAction(Game.MapM.GetMapNodeByID(68));
        GameObject main = Popup("popupDungeonMain");
        Assert.False(main.transform.Find("buttonEnter").gameObject.activeSelf);
        Assert.StartsWith("Enter again in 00:06:", Text(main, "labelWait"));

        Game.DungeonSettings.ActiveDayIndex++;
        Game.AllocateDungeonFromSettings();
        Assert.Equal(0, Player.DungeonInfo.GetSecondsTillNextRun());
        Assert.Equal(0, Player.DungeonInfo.AccumulatedDistance);
        StandIn.RunFrames(1);
        Assert.True(main.transform.Find("buttonEnter").gameObject.activeSelf);

        // Server settings naming a dungeon without an asset: the day's dungeon is invalid and not entered.
        string xml = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "ServerSettings.xml"));
        File.WriteAllText(Path.Combine(dir, "ServerSettings.xml"), xml.Replace("<int>1</int>\n    </Dungeons>", "<int>99</int>\n    </Dungeons>"));
        StartGame(600);
        CloseNotices();
        Game.MapM.DoNodeAction(Game.MapM.GetMapNodeByID(68));
        Assert.False(Game.DungeonSettings.Valid);
        Assert.False(Popup("popupDungeonMain").transform.Find("buttonEnter").gameObject.activeSelf);
        Game.StartDailyD();
        Assert.NotEqual(UIManager.Panels.HUD, Game.UI.curPanel);
    }
}
