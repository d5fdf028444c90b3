// The debug cheats popup (issue 16): opened from the HUD's containerCheat in a debug build only; in a release
// build the popup, if loaded, removes itself at Start with the clock running. Each tab's buttons change what
// they name, and the okay button closes it.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CheatsTests : SceneTest
{
    const string Popup = "UI Root/Camera/popupCheats";

    // Starts sceneGame and a run with the HUD up.
    static void StartRun(bool debugBuild)
    {
        StartGame(300, debugBuild);
        StartEndless(120);
    }

    // A debug build: the run, then the cheats button in the HUD opens the popup on the tab.
    static PlayerDef OpenCheats(int tab)
    {
        StartRun(true);
        Click("panelHUD/containerCheat/buttonCheats");
        Assert.True(Game.Clock.isPaused);
        Click(Popup + "/Tab_" + tab);
        Assert.True(GameObject.Find(Popup + "/TabContents_" + tab).activeSelf);
        return Player;
    }

    static void Press(int tab, params string[] buttons)
    {
        foreach (string b in buttons)
            Click(Popup + "/TabContents_" + tab + "/" + b);
    }

    [Fact]
    public void ReleaseHidesTheOpenerAndALoadedPopupRemovesItselfGrantingNothingWithTheClockRunning()
    {
        StartRun(false);
        Assert.Null(GameObject.Find("panelHUD/containerCheat/buttonCheats"));
        int epic = Game.PlayerM.CurPlayer.CurrencyEpicCoins;
        GameObject popup = GameResources.Instantiate(Resources.Load<GameObject>("UI/Popups/popupCheats"), Game.UI.uiCamera.transform);
        popup.transform.Find("TabContents_0/EpicMax").GetComponent<ButtonNGUI>().OnClick();
        // No enemy holds the hero, so the distance grows while the clock runs.
        Game.KillAllEnemies(false, true, true);
        float distance = Game.LevelM.curLevelDistance;
        StandIn.RunFrames(60);

        Assert.True(popup == null);
        Assert.False(Game.Clock.isPaused);
        Assert.Equal(epic, Game.PlayerM.CurPlayer.CurrencyEpicCoins);
        Assert.True(Game.LevelM.curLevelDistance > distance);
    }

    [Fact]
    public void CurrencyAndLevelTabChangesThemAndOkayClosesWithTheClockResumed()
    {
        PlayerDef p = OpenCheats(0);
        int gold = p.CurrencyGold, level = p.level;
        Press(0, "GoldPlusOneK", "EpicMax", "PerkPointsPlus10", "PerkPointsMax", "ChallengeTicketsPlus10", "PlayerLevelPlusTen", "LegendLevelPlus1");
        Assert.Equal(gold + 1000, p.CurrencyGold);
        Assert.Equal(99999999, p.CurrencyEpicCoins);
        Assert.True(Game.PlayerM.HasCurrency(E.Currency.Perks, 999999));
        Assert.Equal(level + 10, p.level);
        Assert.Equal(1, p.LegendInfo.legendLevel);
        Press(0, "ChallengeTicketsZero", "PerkPointsZero");
        Assert.Equal(0, p.currencyChallengeTickets);
        Assert.Equal(0, p.LegendInfo.perkPoints);

        Click(Popup + "/buttonOkay");
        Assert.Null(GameObject.Find(Popup));
        Assert.False(Game.Clock.isPaused);
    }

    [Fact]
    public void GearItemPetAndRuneTabPlusAndMinusStepAndMaxSets()
    {
        PlayerDef p = OpenCheats(1);
        int[] equipped = p.curSpells.ToArray();
        int spell = p.ownedSpells[0], runes = p.runeInventory.Sum(r => r.stackAmount);
        Press(1, "SpellsPlus5", "SkillsPlus1", "SkillsMinus1", "UnlockAllPets", "PetsMinus1", "GetAllLegendaryGear", "LegendaryGearMinus1", "GenRandRune", "GenEpicRune", "UseItemsZero", "UseItemsPlus5");
        Assert.Equal(spell + 5, p.ownedSpells[0]);
        Assert.Equal(equipped, p.curSpells);
        Assert.All(p.ownedSkills, s => Assert.Equal(0, s));
        Assert.All(p.PetInfo.petLevels, l => Assert.Equal(4, l));
        Assert.Equal(9, p.legendaryGearLevels[142]);
        Assert.True(p.ownedGear[142]);
        Assert.Equal(runes + 2, p.runeInventory.Sum(r => r.stackAmount));
        Assert.All(p.ownedUseItems, n => Assert.Equal(5, n));
    }

    [Fact]
    public void QuestAchievementAndDistanceTabAddsAndZeroResets()
    {
        PlayerDef p = OpenCheats(2);
        AchievementDef first = Game.AchievementM.achievementData.achievementData[0];
        float progress = p.achievementProgress[first.id];
        Press(2, "GenerateNewQuests", "QuestProgressPlus1", "AchievePlus1", "LevelDistPlus100", "TotalDistancePlus1k");
        Assert.All(p.crusades, c => Assert.True(c.progress >= 1));
        Assert.Equal(Mathf.Min(progress + 1, first.GetGoalQuantity()), p.achievementProgress[first.id]);
        Assert.True(Game.LevelM.curLevelDistance >= 100);
        Assert.True(p.statsOverall[(int)E.StatsOverall.TotalDistance] >= 1000);
        Press(2, "QuestProgressZero", "AchieveZero", "LevelDistZero");
        Assert.All(p.crusades, c => Assert.Equal(0f, c.progress));
        Assert.All(p.achievementProgress, a => Assert.Equal(0f, a));
        Assert.Equal(0f, Game.LevelM.curLevelDistance);
    }

    [Fact]
    public void GameSpeedStaysAboveZeroAndSaveWritesTheCheatedPlayer()
    {
        PlayerDef p = OpenCheats(3);
        Press(3, "GameSpeedMax");
        Assert.Equal(6f, Game.Clock.timeMultiplier);
        Press(3, "GameSpeedZero");
        Assert.Equal(1f, Game.Clock.timeMultiplier);
        Press(3, "GameSpeedMinusPoint1", "GameSpeedMinusPoint1", "GameSpeedMinusPoint1", "GameSpeedMinusPoint1", "GameSpeedMinusPoint1",
            "GameSpeedMinusPoint1", "GameSpeedMinusPoint1", "GameSpeedMinusPoint1", "GameSpeedMinusPoint1", "GameSpeedMinusPoint1");
        Assert.Equal(0.1f, Game.Clock.timeMultiplier, 3);

        int epic = p.CurrencyEpicCoins;
        Press(3, "ShowAdUnity");
        Assert.Equal(epic, p.CurrencyEpicCoins);
        p.skillPoints = 4321;
        Press(3, "SavePlayerData");
        Assert.Contains("<skillPoints>4321</skillPoints>", File.ReadAllText(Path.Combine(dir, "savedata.xml")));
    }
}
