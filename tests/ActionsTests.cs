// In-run actions (issue 8): the HUD's item, spell and pet buttons, a battle effect and a boss with states, each
// through a run of sceneGame; then the rules they rest on (quantity, mana, cooldown, mode rules).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ActionsTests : SceneTest
{
    // The game to its menu; the player past the tutorial and hard to kill, with two of each item (slots in order)
    // and the spells (the item shop's and the spell shop's calls); then an Endless run (the mode panel's call).
    static PlayerDef Run(int[] items, int[] spells)
    {
        StartGame(60);
        Player.staticAttribs[(int)E.Attribs.MaxHP] = 10000;
        for (int i = 0; i < items.Length; i++)
        {
            Game.UseItemM.BoughtItem(Game.UseItemM.GetItemById(items[i]), false, 2);
            Game.UseItemM.EquipItem(Game.UseItemM.GetItemById(items[i]), i);
        }
        foreach (int spell in spells)
            Game.SpellM.AcquiredSpell(Game.SpellM.GetSpellById(spell), false);
        Game.PetM.BuyPet(0, false);
        StartEndless(60);
        return Player;
    }

    // Kills plus the share of life the living enemies have lost.
    static float Hurt()
    {
        return Game.PlayerM.enemyKills + Game.IterateEnemies().Sum(e => 1 - e.GetLifePercent());
    }

    // The pooled objects of that name under the pool, in use or not.
    static int Pooled(string pool, string name)
    {
        Transform t = GameObject.Find(pool).transform;
        return Enumerable.Range(0, t.childCount).Count(i => t.GetChild(i).name == name);
    }

    static void RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 600 && !done(); i++)
            StandIn.RunFrames(1);
        Assert.True(done());
    }

    [Fact]
    public void TheItemButtonUsesOneHpPotionAndItHealsTheHero()
    {
        PlayerDef player = Run(new[] { 0 }, new int[0]);
        Assert.Equal("2", Text("buttonItem0/labelQty"));
        Assert.NotNull(GameObject.Find("buttonItem0/spriteArrow"));
        Game.PlayerM.DamagePlayer(100, null);
        float stamina = Game.PlayerM.GetStamina();

        Click("containerItems/buttonItem0", 1);

        Assert.Equal(stamina + 25, Game.PlayerM.GetStamina());
        Assert.Equal(1, player.ownedUseItems[0]);
        Assert.Equal("1", Text("buttonItem0/labelQty"));
        Assert.Equal(1, player.statsOverall[(int)E.StatsOverall.ItemsUsed]);
        // The first use takes the arrow away.
        Assert.Null(GameObject.Find("buttonItem0/spriteArrow"));
    }

    [Fact]
    public void TheSpellButtonCastsASmashForItsManaThatHurtsTheEnemies()
    {
        Run(new int[0], new[] { 10 });
        RunUntil(() => Game.GetRandomEnemy(true) != null);
        float hurt = Hurt();

        Click("containerSpells/buttonSpell0", 1);
        StandIn.RunFrames(5);

        Assert.Equal(20, Game.PlayerM.GetMagic());
        Assert.Equal("20", Text("containerMagic/spriteMagicIcon/labelMagic"));
        Assert.True(Hurt() > hurt);
        // The cooldown dims the button.
        Assert.Equal(0.5f, GameObject.Find("buttonSpell0").GetComponent<UISprite>().alpha);
    }

    [Fact]
    public void ThePetSpawnsWithTheRunActsOnceReadyAndEarnsXpAtGameOver()
    {
        PlayerDef player = Run(new int[0], new int[0]);
        Assert.NotNull(GameObject.Find("Pet_Dragon(Clone)"));
        Click("containerPetAction/button", 1);
        Assert.Equal(0, player.statsOverall[(int)E.StatsOverall.PetActionsUsed]);

        // The hero fights his way on (taps attack) until the pet is ready, then the pet breathes fire.
        for (int i = 0; i < 100; i++)
        {
            StandIn.Tap(360, 900);
            StandIn.RunFrames(15);
        }
        float hurt = Hurt();
        Click("containerPetAction/button", 1);
        Assert.Equal(1, player.statsOverall[(int)E.StatsOverall.PetActionsUsed]);
        Assert.Null(GameObject.Find("containerPetAction/button/spriteArrow"));
        RunUntil(() => Hurt() > hurt);

        int xp = Mathf.RoundToInt(Game.PlayerM.runStats[0] * GameDetails.petXPDistanceModifier);
        Assert.True(xp > 0);
        Game.PlayerM.IncrementStamina(-100000);
        StandIn.RunFrames(70);
        StandIn.Tap(360, 640);
        StandIn.RunFrames(60);
        Assert.Equal(UIManager.Panels.GameOver, Game.UI.curPanel);
        Assert.Equal(xp, player.PetInfo.petXP[0]);
    }

    [Fact]
    public void ATornadoHurtsTheEnemiesItTouchesThenThrowsItsDebrisOnceAndGoes()
    {
        // Cast while an enemy holds the hero, who is stunned for the tornado's life so that he stays, and the
        // tornado where the enemies are (freed, he would run on and the world carry the tornado away).
        Run(new int[0], new[] { 9 });
        RunUntil(() => Game.LevelM.enemiesAtPlayer > 0);
        Game.PlayerM.StunPlayer(7);
        float hurt = Hurt();

        Click("containerSpells/buttonSpell0", 1);
        Assert.NotNull(GameObject.Find("Tornado(Clone)"));
        StandIn.RunFrames(60 * 7);

        Assert.Null(GameObject.Find("Tornado(Clone)"));
        Assert.True(Hurt() > hurt);
        Assert.Equal(5, Pooled("ProjectilePool", "Debris"));
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void TheWraithMovesAttacksGoesBackToMovingAndCanBeKilled()
    {
        Run(new int[0], new int[0]);
        BattleObject wraith = Game.LevelM.SpawnSpecific(99, 1);

        // Move: down to y 3, up to 4.5; Attack: down to 1.45, a sonic wave at the hero; then Move again.
        bool attacked = false, movedAgain = false;
        for (int i = 0; i < 60 * 20 && !movedAgain; i++)
        {
            StandIn.RunFrames(1);
            attacked |= wraith.transform.position.y == 1.45f;
            movedAgain = attacked && wraith.transform.position.y >= 3;
        }
        Assert.True(movedAgain);
        Assert.Equal(1, Pooled("GenericsParent", "Proj_SonicWave"));

        int kills = Game.PlayerM.enemyKills;
        wraith.enemy.TakeDamage(30000, DamageType.TrueDamage);
        StandIn.RunFrames(1);
        Assert.False(wraith.gameObject.activeSelf);
        Assert.Equal(kills + 1, Game.PlayerM.enemyKills);
    }

    [Fact]
    public void AnItemNeedsStockAndItsCooldownAndTheHourglassSlowsWithoutHurting()
    {
        PlayerDef player = Run(new[] { 10 }, new int[0]);
        RunUntil(() => Game.GetRandomEnemy(true) != null);
        float hurt = Hurt();
        Enemy[] enemies = Game.IterateEnemies().ToArray();

        Assert.False(Game.UseItemM.UseItem(20));
        Assert.True(Game.UseItemM.UseItem(10));
        Assert.False(Game.UseItemM.UseItem(10));
        Assert.Equal(1, player.ownedUseItems[10]);
        StandIn.RunFrames(1);
        Assert.All(enemies, e => Assert.Equal(0.5f, e.SpeedFactor));
        Assert.Equal(hurt, Hurt());

        StandIn.RunFrames(60 * 15 + 5);
        Assert.True(Game.UseItemM.UseItem(10));
        Assert.Equal(0, player.ownedUseItems[10]);
    }

    [Fact]
    public void ASpellNeedsItsCooldownAndTheMana()
    {
        Run(new int[0], new[] { 0, 1 });
        Assert.True(Game.SpellM.UseSpell(1));
        Assert.False(Game.SpellM.UseSpell(1));
        Assert.Equal(35, Game.PlayerM.GetMagic());

        Game.SpellM.ResetCooldowns();
        Game.PlayerM.IncrementMana(-25);
        Assert.False(Game.SpellM.UseSpell(1));
        Assert.True(Game.SpellM.UseSpell(0));
        Assert.Equal(0, Game.PlayerM.GetMagic());
    }

    [Fact]
    public void ModeRulesHideAndRefuseItemsSpellsAndThePet()
    {
        GameModeDef mode = new GameModeDef(0, E.GameModes.Endless, 1, 1) { levelIds = new[] { 0 } };
        mode.modeRules[(int)ModeRules.NoUseItems] = 1;
        mode.modeRules[(int)ModeRules.NoUseSpells] = 1;
        mode.modeRules[(int)ModeRules.NoPets] = 1;
        // After a run with the pet.
        PlayerDef player = Run(new[] { 0 }, new[] { 0 });
        Game.StartGame(mode);
        StandIn.RunFrames(60);

        Assert.Null(GameObject.Find("buttonItem0"));
        Assert.Null(GameObject.Find("buttonSpell0"));
        Assert.Null(GameObject.Find("containerPetAction/button"));
        Assert.Null(GameObject.Find("Pet_Dragon(Clone)"));
        Assert.False(Game.UseItemM.UseItem(0));
        Assert.False(Game.SpellM.UseSpell(0));
        Assert.Equal(2, player.ownedUseItems[0]);
        Assert.Equal(50, Game.PlayerM.GetMagic());
    }
}
