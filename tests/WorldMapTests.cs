// The world map (issue 9): nodes open their popups from a tap, a node run pays its prizes at its end
// (Game.StopGameCR), and the unlock, prize, master and consolation rules of MapManager and the popups.
using UnityEngine;
using Xunit;

public class WorldMapTests : SceneTest
{
    public WorldMapTests()
    {
        StartGame(120);
        CloseNotices();
    }

    // Ends the node's run as the level's end does, taps away each prize shown, and returns to the map.
    static int FinishRun()
    {
        int prizes = 0;
        Game.StopGame(true, Game.ActiveGameMode.finishStatus);
        StandIn.RunFrames(5);
        while (GameObject.Find("popupPrize(Clone)") != null && PopupManager.activePopup != null)
        {
            prizes++;
            StandIn.Tap(360, 640);
            StandIn.RunFrames(30);
        }
        Assert.Equal("Complete!", Text("panelGameOver/labelTitle"));
        Click("panelGameOver/buttonContinue");
        Assert.Equal(UIManager.Panels.WorldMap, Game.UI.curPanel);
        return prizes;
    }

    [Fact]
    public void ANodeFromTapToPrize()
    {
        Game.StartGameMode(E.GameModes.Challenge);
        StandIn.RunFrames(2);

        // Everything waits for Dash's House: 1-1 stays shut.
        Click("node2");
        Assert.Null(PopupManager.activePopup);

        Click("node1");
        Assert.Equal("Dash's House", Text("popupNodeStory(Clone)/labelName"));
        Click("popupNodeStory(Clone)/buttonOkay");
        Assert.Equal(1, Game.MapM.GetNodeStatus(1));
        Assert.True(Game.KeyItemM.Owned(0));
        Assert.Equal("Found the Speaking Stone", Text("panelComponents/cmpTip/labelText"));
        Assert.Null(GameObject.Find("panelWorldMap/gridNodes/node2/spriteLock"));

        for (int run = 0; run < 2; run++)
        {
            Click("node2");
            Click("popupNodeBattle(Clone)/buttonPlay");
            Assert.Same(Game.MapM.GetMapNodeByID(2), Game.ActiveMapNode);
            Assert.Equal(UIManager.Panels.HUD, Game.UI.curPanel);
            // The spell won on the first run is on the HUD in the next.
            GameObject spell = GameObject.Find("panelHUD/containerSpells/buttonSpell0");
            Assert.Equal(run == 1 ? "spellIcon_0" : null, spell == null ? null : spell.GetComponent<UISprite>().spriteName);
            if (run == 0)
            {
                Game.StopGame(true, Game.ActiveGameMode.finishStatus);
                StandIn.RunFrames(5);
                Assert.Equal("Magic Missile Spell", Text("popupPrize(Clone)/labelDesc"));
                StandIn.Tap(360, 640);
                StandIn.RunFrames(30);
                Assert.Null(PopupManager.activePopup);
                Click("panelGameOver/buttonContinue");
            }
            else
            {
                // The finish prize is collected: the second run pays nothing.
                Assert.Equal(0, FinishRun());
            }
            Assert.Equal(1, Game.MapM.GetNodeStatus(2));
            Assert.Equal(new[] { 0, -1, -1 }, Game.PlayerM.CurPlayer.curSpells);
        }
        Assert.Equal("0", Text("panelWorldMap/gridNodes/node3/labelStatus"));
    }

    [Fact]
    public void ANodeOpensOnlyWithNodeOneItsRequiredNodesAndKeyItems()
    {
        MapManager map = Game.MapM;
        // The Cemetary needs the Giant Bat (node 12) mastered once and the Lantern (key item 15), the
        // prize of 2-6's first master clear.
        map.SetNodeStatus(1, 1);
        map.SetNodeStatus(11, 1);
        map.SetNodeStatus(12, 1);
        Assert.False(map.GetIsNodeUnlocked(66));
        map.SetNodeStatus(12, 2);
        Game.StartGameMode(E.GameModes.Challenge);
        StandIn.RunFrames(2);
        Assert.Null(GameObject.Find("node66"));
        Click("node12");
        Click("popupNodeBattle(Clone)/buttonMaster");
        Assert.Equal(1, FinishRun());
        Assert.True(Game.KeyItemM.Owned(15));
        Click("node66");
        Assert.Equal("Cemetary Secret Node", Text("popupNodeStory(Clone)/labelName"));

        map.SetNodeStatus(1, 0);
        Assert.False(map.GetIsNodeUnlocked(66));
        Assert.True(map.GetIsNodeUnlocked(1));

        // With every other node on the path done, the latest node is the path's last.
        int[] path = GameDetails.mapNodePath;
        for (int i = 0; i < path.Length - 1; i++)
            map.SetNodeStatus(path[i], 1);
        Assert.Same(map.GetMapNodeByID(path[path.Length - 1]), map.GetLatestNode());
    }

    [Fact]
    public void MasterRunsRaiseTheNodeToSixAndPayTheMasteredPrizeThereAndAReplayKeepsTheStatus()
    {
        Game.MapM.SetNodeStatus(1, 1);
        Game.MapM.SetNodeStatus(2, 1);
        Game.StartGameMode(E.GameModes.Challenge);
        StandIn.RunFrames(2);

        for (int status = 2; status <= 6; status++)
        {
            Click("node2");
            Click("popupNodeBattle(Clone)/buttonMaster");
            Assert.True(Game.ActiveGameMode.isMaster);
            // The master mode's finish prize comes with the first clear, the mastered prize at 6.
            Assert.Equal(status == 2 || status == 6 ? 1 : 0, FinishRun());
            Assert.Equal(status, Game.MapM.GetNodeStatus(2));
        }
        Assert.True(Game.MapM.GetPrizeCollected(Game.Data.gameModes.gameModeData[7].masteredPrizeID));

        Click("node2");
        Click("popupNodeBattle(Clone)/buttonPlay");
        FinishRun();
        Assert.Equal(6, Game.MapM.GetNodeStatus(2));
    }

    [Fact]
    public void APrizeIsPaidOnceUnlessItMayComeAgainAndNodePrizesComeInOrderByScore()
    {
        PlayerDef player = Game.PlayerM.CurPlayer;
        int gold = player.CurrencyGold;
        Assert.True(Game.MapM.AwardPrize(8, false));
        Assert.False(Game.MapM.AwardPrize(8, false));
        Assert.Equal(gold + 125, player.CurrencyGold);

        // Daily login prize 250 may be won again.
        Assert.True(Game.MapM.AwardPrize(250, false));
        Assert.True(Game.MapM.AwardPrize(250, false));
        Assert.Equal(gold + 1125, player.CurrencyGold);

        // Goblin Horde: 1000 Gold at 10000, then 2x Elixir at 20000.
        MapNodeDef horde = Game.MapM.GetMapNodeByID(46);
        Game.PlayerM.AddScore(9999);
        Assert.False(Game.MapM.CheckNodePrize(horde));
        Game.PlayerM.AddScore(20001);
        Assert.True(Game.MapM.CheckNodePrize(horde));
        Assert.Equal(new[] { 5, 1 }, horde.GetPrizesCollected());
        Assert.True(Game.MapM.CheckNodePrize(horde));
        Assert.Equal(new[] { 5, 2 }, horde.GetPrizesCollected());
    }

    [Fact]
    public void AConsolationPrizeComesByScoreTierOnlyWhenNoNodePrizeIsWonAndIsPaid()
    {
        MapNodeDef archery = Game.MapM.GetMapNodeByID(53);
        PlayerDef player = Game.PlayerM.CurPlayer;

        // Below the first tier (100) there is none.
        Game.PlayerM.AddScore(50);
        Assert.False(Game.MapM.CheckForConsolationPrize(archery));

        // 500 is tier 1; the prize shown is paid, and the next draw differs from it.
        Game.PlayerM.AddScore(450);
        int[] before = (int[])player.MapInfo.prizesCollected.Clone();
        Assert.True(Game.MapM.CheckForConsolationPrize(archery));
        Assert.Equal("Tier 1 Prize", Text("popupConsolationPrize(Clone)/labelTier"));
        int first = -1;
        for (int i = 0; i < before.Length; i++)
            if (before[i] == 0 && player.MapInfo.prizesCollected[i] == 1)
                first = i;
        Assert.Equal(Game.MapM.GetPrizeDefByID(first).desc, Text("popupConsolationPrize(Clone)/labelDesc"));
        Click("popupConsolationPrize(Clone)/buttonOkay");
        player.MapInfo.prizesCollected[first] = 0;
        Assert.True(Game.MapM.CheckForConsolationPrize(archery));
        Assert.Equal(0, player.MapInfo.prizesCollected[first]);
        Click("popupConsolationPrize(Clone)/buttonOkay");

        // 1500 reaches the next node prize (1000): that prize is the reward, not a consolation.
        Game.PlayerM.AddScore(1000);
        Assert.False(Game.MapM.CheckForConsolationPrize(archery));

        // With every node prize won, a score of 7000 draws from tier 4.
        foreach (int id in archery.mapNodePrizes)
            Game.MapM.AwardPrize(id, false);
        Game.PlayerM.AddScore(5500);
        Assert.True(Game.MapM.CheckForConsolationPrize(archery));
        Assert.Equal("Tier 4 Prize", Text("popupConsolationPrize(Clone)/labelTier"));
        Click("popupConsolationPrize(Clone)/buttonOkay");

        // A tier that can draw only one prize gives it again.
        for (int j = 1; j < archery.prizeChances.GetLength(1); j++)
            archery.prizeChances[3, j] = 0;
        for (int draw = 0; draw < 2; draw++)
        {
            Assert.True(Game.MapM.CheckForConsolationPrize(archery));
            Click("popupConsolationPrize(Clone)/buttonOkay");
        }
    }
}
