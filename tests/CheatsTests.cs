// The debug cheats popup (issue 16): opened from the HUD's containerCheat in a debug build only; in a release
// build the popup, if loaded, removes itself at Start with the clock running. A button of each tab changes
// what it names, and the okay button closes it.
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

    static void Press(int tab, string button)
    {
        Click(Popup + "/Tab_" + tab);
        Click(Popup + "/TabContents_" + tab + "/" + button);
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
    public void AButtonOfEachTabChangesWhatItNamesAndOkayClosesWithTheClockResumed()
    {
        StartRun(true);
        Click("panelHUD/containerCheat/buttonCheats");
        Assert.True(Game.Clock.isPaused);
        int spell = Player.ownedSpells[0];
        float distance = Game.LevelM.curLevelDistance;
        Press(0, "PerkPointsMax");
        Assert.True(Game.PlayerM.HasCurrency(E.Currency.Perks, 999999));
        Press(1, "SpellsPlus5");
        Assert.Equal(spell + 5, Player.ownedSpells[0]);
        Player.ownedSkills[0] = 2;
        Player.PetInfo.petLevels[0] = 3;
        Player.legendaryGearLevels[142] = 4;
        Press(1, "SkillsMinus1");
        Press(1, "PetsMinus1");
        Press(1, "LegendaryGearMinus1");
        Assert.Equal(new[] { 1, 2, 3 }, new[] { Player.ownedSkills[0], Player.PetInfo.petLevels[0], Player.legendaryGearLevels[142] });
        Press(2, "LevelDistPlus100");
        Assert.Equal(distance + 100, Game.LevelM.curLevelDistance);
        Press(3, "GameSpeedMax");
        Assert.Equal(6f, Game.Clock.timeMultiplier);

        Click(Popup + "/buttonOkay");
        Assert.Null(GameObject.Find(Popup));
        Assert.False(Game.Clock.isPaused);
    }
}
