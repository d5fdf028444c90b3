// The start (issue 5): sceneGame loads, Game wakes and starts, and after some frames the main menu is up,
// the save data holds its three player slots on disk and the server settings have been handled.
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void SceneGameStartsToTheMainMenuWithThreeSlotsSavedAndSettingsHandled()
    {
        StartGame(600);

        Assert.Equal(UIManager.Panels.MainMenu, Game.UI.curPanel);
        Assert.True(GameObject.Find("UI Root/Camera/panelMainMenu").activeInHierarchy);
        Assert.Null(GameObject.Find("UI Root/Camera/panelHUD"));

        Assert.Equal(3, Saved().Players.Count);

        // Only a successful settings download hands the ad networks over from the settings.
        Assert.Same(Game.Server.Settings.Ads.Inter, Game.Ads.interNetworks);
    }
}
