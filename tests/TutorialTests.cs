// The intro and the tutorial (issue 7): before the first run Play opens the intro, whose continue button starts
// Endless with the tutorial; the hero's attack, block and charge pass its steps, and then the level starts.
using UnityEngine;
using Xunit;

/// <summary>
/// Taps at x = 600 fall on the right side and attack, and taps at x = 100 fall on the left and
/// block.
/// </summary>
public class TutorialTests : SceneTest
{
    const string Help = "panelInstructions/labelInstructions";

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts a new game.
    /// </summary>
    public TutorialTests()
    {
        StartGame();
        CloseNotices();
    }

    [Fact]
    public void TheIntroAndTheTutorialLeadIntoTheFirstEndlessRunOnly()
    {
        Click("panelMainMenu/buttonPlay");
        Assert.Equal(UIManager.Panels.Intro, Game.UI.curPanel);
        // The continue button appears only after the intro has run for some frames.
        Assert.Null(GameObject.Find("panelIntro/buttonContinue"));
        StandIn.RunFrames(120);
        Assert.NotNull(GameObject.Find("panelIntro/labelTap"));
        Click("panelIntro/buttonContinue");

        Assert.Equal(UIManager.Panels.Instructions, Game.UI.curPanel);
        Assert.Equal("Tap right to attack", Text(Help));
        Assert.NotNull(GameObject.Find("prefabTapRing(Clone)"));
        // No level is loaded while the tutorial runs.
        Assert.Null(Game.LevelM.curLevelDef);
        StandIn.Tap(600, 640);
        StandIn.RunFrames(70);
        Assert.Equal("Tap left to block", Text(Help));
        StandIn.Tap(100, 640);
        StandIn.RunFrames(70);
        Assert.Equal("Hold attack to release a magical charge!", Text(Help));
        // Holding the press for 90 frames before releasing performs the charge step.
        StandIn.Press(600, 640);
        StandIn.RunFrames(90);
        StandIn.Release();
        StandIn.RunFrames(70);

        Assert.Equal(UIManager.Panels.HUD, Game.UI.curPanel);
        Assert.True(Game.PlayerM.CurPlayer.sawTutorial);
        Assert.False(Game.instructionsActive);
        Assert.Same(Game.LevelM.levelData.levelData[0], Game.LevelM.curLevelDef);

        // Draining the stamina ends the run, and the tap closes it; the sawTutorial flag is in the
        // save file only after that.
        Game.PlayerM.IncrementStamina(-100000);
        StandIn.RunFrames(70);
        StandIn.Tap(360, 640);
        StandIn.RunFrames(10);
        Assert.True(Saved().Players[0].sawTutorial);

        Click("panelGameOver/buttonContinue");
        Click("panelPlayer/buttonPlay");
        Click("panelGameMode/buttonEndless");
        // Once the tutorial has been seen, Endless goes straight to the HUD with a level loaded.
        Assert.Equal(UIManager.Panels.HUD, Game.UI.curPanel);
        Assert.NotNull(Game.LevelM.curLevelDef);
    }

    [Fact]
    public void AWrongActionDoesNotAdvanceAStep()
    {
        // Starting Endless directly also starts the tutorial, because this player has not seen it
        // yet.
        Game.StartGameMode(E.GameModes.Endless);
        StandIn.RunFrames(1);
        StandIn.Tap(100, 640);
        StandIn.RunFrames(120);
        Assert.Equal("Tap right to attack", Text(Help));
        Assert.Null(GameObject.Find("panelInstructions/spriteComplete"));

        StandIn.Tap(600, 640);
        StandIn.RunFrames(70);
        // This second right tap comes at the block step, so it does not pass that step.
        StandIn.Tap(600, 640);
        StandIn.RunFrames(120);
        Assert.Equal("Tap left to block", Text(Help));
    }
}
