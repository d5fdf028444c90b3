// A run (issue 6): a mode from the menu, the hero runs and fights, enemies die and drop loot, the hero dies and
// the GameOver panel shows the run's totals; and the rules of waves, damage, loot kinds and game-over totals.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from the constructor's game on the main menu with the tutorial marked seen. The
/// runs are driven through Game's calls or menu clicks, and the run's panels, counters and saved
/// totals are checked.
/// </summary>
public class RunTests : SceneTest
{
    // The game from its start, past the tutorial (a player who has seen it), the start's notices closed.
    public RunTests()
    {
        StartGame();
        CloseNotices();
        // The flag is set after the start, so the player the game loaded is the one marked.
        Player.sawTutorial = true;
    }

    /// <summary>
    /// This counts the enemies the game reports as active. The wave checks compare it before and
    /// after a distance step.
    /// </summary>
    static int ActiveEnemies { get { return Game.GetAllActiveEnemies(true, true).Count; } }

    // The hero falls at zero stamina; the GameOver panel comes after the next tap.
    static void DieAndTap()
    {
        // A step this large takes any stamina to zero in one call.
        Game.PlayerM.IncrementStamina(-100000);
        StandIn.RunFrames(120);
        // After 120 frames the HUD is still up, because the GameOver panel waits for the tap.
        Assert.Equal(UIManager.Panels.HUD, Game.UI.curPanel);
        StandIn.Tap(360, 640);
        StandIn.RunFrames(10);
        Assert.Equal(UIManager.Panels.GameOver, Game.UI.curPanel);
    }

    [Fact]
    public void AnEndlessRunFromTheMenuFightsDiesAndSavesItsBest()
    {
        Click("panelMainMenu/buttonPlay");
        Click("panelPlayer/buttonPlay");
        Click("panelGameMode/buttonHero");
        // On a new player the Hero and Ultra buttons are expected to start nothing, and the panel
        // stays on GameMode.
        Click("panelGameMode/buttonUltra");
        Assert.Equal(UIManager.Panels.GameMode, Game.UI.curPanel);

        Click("panelGameMode/buttonEndless");
        Assert.Equal(UIManager.Panels.HUD, Game.UI.curPanel);
        // The loop taps on the right side every 25 frames, at most 200 times, until the first
        // kill.
        for (int i = 0; i < 200 && Game.PlayerM.enemyKills == 0; i++)
        {
            StandIn.Tap(600, 640);
            StandIn.RunFrames(25);
        }
        Assert.True(Game.PlayerM.enemyKills > 0);
        StandIn.RunFrames(120);
        int distance = Game.PlayerM.GetDistance();
        Assert.True(distance > 0);
        Assert.Equal(distance.ToString(), Text("panelHUD/containerDistance/labelDistance"));
        Assert.Equal(Game.PlayerM.gold.ToString(), Text("panelHUD/containerGold/labelGold"));

        // Left alone, the enemies at the hero wear his stamina down.
        for (int i = 0; i < 600 && !Game.PlayerM.isDying; i++)
            StandIn.RunFrames(30);
        Assert.True(Game.PlayerM.isDying);
        StandIn.RunFrames(120);
        Assert.Equal(UIManager.Panels.HUD, Game.UI.curPanel);
        StandIn.Tap(360, 640);
        StandIn.RunFrames(10);

        // The distance is read again after the death because the run went on after the first
        // reading.
        distance = Game.PlayerM.GetDistance();
        Assert.Equal("Game Over", Text("panelGameOver/labelTitle"));
        Assert.Equal(distance + "m", Text("panelGameOver/labelDistance"));
        Assert.Equal(Game.PlayerM.enemyKills.ToString(), Text("panelGameOver/labelKills"));
        Assert.True(Game.PlayerM.gold > 0);
        Assert.Equal(Game.PlayerM.gold.ToString(), Text("panelGameOver/labelGold"));
        Assert.Equal(0, Game.PlayerM.currencyEpicCoins);
        var saved = Saved().Players[0];
        Assert.Equal(distance, saved.highScore);
        // modeBest[0] holds Endless, while the Hero test reads index 1.
        Assert.Equal(distance, saved.MapInfo.modeBest[0]);
        Assert.Equal(Game.PlayerM.enemyKills, (int)saved.statsOverall[(int)E.StatsOverall.TotalKills]);
    }

    [Fact]
    public void WavesSpawnOnTheirRateMoveOnLoopStrongerAndStopWithTheRun()
    {
        // Narrowing Endless to level 0 makes its wave ids and its looping predictable.
        Game.Data.gameModes.gameModeData[0].levelIds = new int[] { 0 };
        Game.StartGameMode(E.GameModes.Endless);
        StandIn.RunFrames(1);
        LevelManager level = Game.LevelM;
        WaveDef wave = level.curWaveDef;
        Assert.Equal(level.levelData.levelData[0].waveIDs[0], wave.id);

        int before = ActiveEnemies;
        // At 0.9 of the spawn rate nothing spawns. The next 0.2 brings the total to 1.1 of the
        // rate and crosses it, so the spawn count lands between spawnCounts[0] and spawnCounts[1].
        Game.ModifyDistance(wave.GetRate() * 0.9f);
        Assert.Equal(before, ActiveEnemies);
        Game.ModifyDistance(wave.GetRate() * 0.2f);
        Assert.InRange(ActiveEnemies - before, wave.spawnCounts[0], wave.spawnCounts[1]);

        Game.ModifyDistance(wave.GetDistance());
        Assert.Equal(level.levelData.levelData[0].waveIDs[1], level.curWaveDef.id);

        // The last wave's boss holds the level until it falls.
        Game.ModifyDistance(1000);
        StandIn.RunFrames(1);
        Assert.True(level.curWaveDef.isBossWave);
        Game.ModifyDistance(1000);
        Assert.True(level.curWaveDef.isBossWave);
        Game.KillAllEnemies(false, true, true);
        // With the boss dead, a 1-unit step and 100 frames finish the level. Since the only level
        // is 0, the loop goes back to it.
        Game.ModifyDistance(1);
        StandIn.RunFrames(100);
        Assert.Equal(1, level.completionLoops);
        Assert.Same(level.levelData.levelData[0], level.curLevelDef);
        Game.KillAllEnemies(false, true, true);
        Game.ModifyDistance(level.curWaveDef.GetRate() * 1.1f);
        // After one loop, new spawns are expected at level 11 or above.
        Assert.All(Game.GetAllActiveEnemies(true, true), e => Assert.True(e.level >= 11));

        // An event that spawns enemies ends with the run.
        Game.Instance.FireEnviroEvent(EnviroEventType.EnemySpawn);
        StandIn.RunFrames(90);
        Game.StopGame();
        StandIn.RunFrames(5);
        before = ActiveEnemies;
        StandIn.RunFrames(300);
        // Five frames after StopGame the count is taken. It must not change over the next 300
        // frames.
        Assert.Equal(before, ActiveEnemies);

        // An enviro event still waiting for its section when a run ends is not rolled in the next run.
        Enviro enviro = Game.EnviroM.CurEnviro;
        enviro.CurEnviroDef.eventDef.eventWeight[0] = 0;   // every roll brings an event
        Game.StartGameMode(E.GameModes.Endless);
        StandIn.RunFrames(1);
        enviro.CheckForEvent(60);   // past the first event distance, the next section on screen
        Game.StopGame();
        StandIn.RunFrames(5);
        Game.StartGameMode(E.GameModes.Endless);
        StandIn.RunFrames(1);
        // Stopping the waves and killing enemies every frame lets the hero run until the next
        // section scrolls in.
        Game.LevelM.Stop();
        EnviroSection next = enviro.nextSection;
        for (int i = 0; i < 600 && enviro.currentSection != next; i++)
        {
            Game.KillAllEnemies(false, true, true);
            StandIn.RunFrames(1);
        }
        Assert.Same(next, enviro.currentSection);
        // The section after the restart is expected to be a Loop, not the one the stale event was
        // waiting for.
        Assert.Equal(SectionType.Loop, enviro.nextSection.settings.type);
    }

    [Fact]
    public void HitsTakeDefenseOffButNotFromTrueDamageABlockTurnsOneAwayAndAKillPays()
    {
        Game.StartGameMode(E.GameModes.Endless);
        StandIn.RunFrames(1);
        // Only the elf spawned below stays in play.
        Game.LevelM.Stop();
        Game.KillAllEnemies(false, true, true);

        Player.crusades.Add(new CrusadeDef("Deal 5000 damage", CrusadeType.DealDamage, 5000, PrizeTypes.Gold, 600));
        BattleObject elf = Game.LevelM.SpawnSpecific(9, 1, new Vector3(0, 6, 0), 0);  // 150 HP, defense 2
        elf.enemy.TakeDamage(1, DamageType.Physical);
        elf.enemy.TakeDamage(10, DamageType.Physical);
        elf.enemy.TakeDamage(10, DamageType.TrueDamage);
        // The 1 physical hit still deals 1, the 10 physical hit deals 10 - 2 = 8, and the true hit
        // deals 10. That makes 19 lost, so 131 of 150 HP remain, and the crusade progress matches.
        Assert.Equal(131f / 150f, elf.enemy.GetLifePercent(), 4);
        Assert.Equal(19f, Player.crusades[0].progress);

        elf.enemy.TakeDamage(1000, DamageType.Physical);
        Assert.False(elf.gameObject.activeSelf);
        Assert.Equal(1, Game.PlayerM.enemyKills);
        // The 150 frames give the kill's drops time to be collected into gold.
        StandIn.RunFrames(150);
        Assert.True(Game.PlayerM.gold > 0);

        float stamina = Game.PlayerM.GetStamina();
        Game.PlayerM.Controller.Block();
        Game.PlayerM.DamagePlayer(10, null);
        // The block turns away the first hit entirely.
        Assert.Equal(stamina, Game.PlayerM.GetStamina());
        StandIn.RunFrames(60);
        // Sixty frames later the block is over, and the full 10 is taken.
        Game.PlayerM.DamagePlayer(10, null);
        Assert.Equal(stamina - 10, Game.PlayerM.GetStamina());
        // The hit flashes the heart: up to 0.85 and back down to 0, never below.
        UISprite flash = GameObject.Find("spriteHeartBig_flash").GetComponent<UISprite>();
        for (int i = 0; i < 15; i++)
        {
            StandIn.RunFrames(1);
            Assert.InRange(flash.alpha, 0f, 0.85f);
        }
    }

    [Fact]
    public void EachLootKindGoesWhereItBelongs()
    {
        Game.StartGameMode(E.GameModes.Endless);
        StandIn.RunFrames(1);
        PlayerDef player = Game.PlayerM.CurPlayer;
        int potions = player.ownedUseItems[(int)E.LootItemTypes.HPPotion];
        foreach (E.LootItemTypes type in new[] { E.LootItemTypes.HPPotion, E.LootItemTypes.RuneCommon, E.LootItemTypes.LootChestTier2 })
            Game.curLootDrops.Add(new Item { type = type });

        // All three drops are handled in one call against the hero's transform.
        Game.ProcessLootDrops(Game.PlayerM.goPlayer.transform);

        Assert.Equal(potions + 1, player.ownedUseItems[(int)E.LootItemTypes.HPPotion]);
        Assert.Single(player.runeInventory);
        Assert.Equal(LootChestTier.LootChestTier2, Assert.Single(player.lootChests).tier);
        Assert.Empty(Game.curLootDrops);

        // The banner names each find in turn.
        Assert.Equal("Found Common Rune!", Text("panelComponents/cmpItemFound/labelName"));
        StandIn.RunFrames(160);
        // After 160 frames the banner moves on from the rune to the tier-2 chest.
        Assert.Equal("Found Silver Chest!", Text("panelComponents/cmpItemFound/labelName"));
    }

    [Fact]
    public void AHeroRunGoesByTheHeroBestAndAddsToTheOverallTotals()
    {
        PlayerDef player = Game.PlayerM.CurPlayer;
        player.highScore = 500;
        player.highScoreHero = 30;
        player.statsOverall[(int)E.StatsOverall.TotalDistance] = 100;
        Game.PlayerM.IncreaseCurrency(E.Currency.Epic, 1);
        // The hero best of 30 sits well below the overall best of 500, so the run can beat one
        // without the other.
        Assert.True(Game.GetHeroModeUnlocked());

        Game.StartGameMode(E.GameModes.Hero);
        StandIn.RunFrames(1);
        Game.KillAllEnemies(false, true, true);
        // Forty beats the hero best of 30 but not 500, so the new-best effect follows the hero
        // best.
        Game.ModifyDistance(40);
        Assert.True(Game.PlayerM.didNewBestEffect);
        Assert.True(Game.LevelM.createdFlag);

        // An Ooze Queen pays 1 Epic coin, 2 with the Epic Coin Doubler; felled at the hero, its coin is taken at once.
        int epic = player.CurrencyEpicCoins;
        // The HUD's epic label counts this run's coins and starts at 0.
        Assert.Equal("0", Text("panelHUD/containerEpic/labelEpic"));
        Game.LevelM.SpawnSpecific(22, 1, Game.PlayerPos, 0).enemy.TakeDamage(100000, DamageType.TrueDamage);
        StandIn.RunFrames(2);
        Assert.Equal("1", Text("panelHUD/containerEpic/labelEpic"));
        SaveDataManager.Settings.purchaseEpicCoinDoubler = true;
        Game.CheckKeyItems();
        Game.LevelM.SpawnSpecific(22, 1, Game.PlayerPos, 0).enemy.TakeDamage(100000, DamageType.TrueDamage);
        StandIn.RunFrames(2);
        // The first queen gives 1 and the second gives 2 with the doubler, so the label shows 3.
        Assert.Equal("3", Text("panelHUD/containerEpic/labelEpic"));
        DieAndTap();

        Assert.Equal(40, player.highScoreHero);
        Assert.Equal(500, player.highScore);
        Assert.Equal(40, player.MapInfo.modeBest[1]);
        // The overall distance total adds the run: 100 + 40 = 140.
        Assert.Equal(140, player.statsOverall[(int)E.StatsOverall.TotalDistance]);
        // In a Hero run the GameOver gold label shows the 3 epic coins.
        Assert.Equal("3", Text("panelGameOver/labelGold"));
        Assert.Equal(epic + 3, player.CurrencyEpicCoins);
        Assert.Equal("Best: 40", Text("panelGameOver/labelBest"));
    }
}
