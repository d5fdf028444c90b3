// The start (issue 5): sceneGame loads, Game wakes and starts, and after some frames the main menu is up,
// the save data holds its three player slots on disk and the server settings have been handled.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    public StartTests() { StandIn.Reset(); }

    [Fact]
    public void SceneGameStartsToTheMainMenuWithThreeSlotsSavedAndSettingsHandled()
    {
        string dir = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        try
        {
            SceneManager.LoadScene("sceneGame");
            StandIn.RunFrames(600);

            Assert.Equal(UIManager.Panels.MainMenu, Game.UI.curPanel);
            Assert.True(GameObject.Find("UI Root/Camera/panelMainMenu").activeInHierarchy);
            Assert.Null(GameObject.Find("UI Root/Camera/panelHUD"));

            var saved = XMLUtil.LoadXMLAs<SaveDataManager.PlayerSaveData>(Path.Combine(dir, "savedata.xml"), false);
            Assert.Equal(3, saved.Players.Count);

            // Only a successful settings download hands the ad networks over from the settings.
            Assert.Same(Game.Server.Settings.Ads.Inter, Game.Ads.interNetworks);
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            StandIn.Reset();
            Directory.Delete(dir, true);
        }
    }
}
