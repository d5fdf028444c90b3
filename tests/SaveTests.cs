// Saving (issue 15): the player's progress kept in savedata.xml and settings.xml across starts of sceneGame,
// the cloud copy through TinyGPS and the saved-games stand-in, and the branches for a missing or unreadable file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using Xunit;

public class SaveTests : SceneTest
{
    string SaveFile { get { return Path.Combine(dir, "savedata.xml"); } }

    static string Players()
    {
        StringWriter xml = new StringWriter();
        new XmlSerializer(typeof(List<PlayerDef>)).Serialize(xml, SaveDataManager.SaveData.Players);
        return xml.ToString();
    }

    // Progress made through the game's own calls: currencies, an item, gear, runes, a pet, best
    // distances, a map node, the dungeon's cooldown and the tutorial.
    static void MakeProgress()
    {
        PlayerDef player = Player;
        // On top of the first start's daily login prize (500 gold).
        Game.PlayerM.IncreaseCurrency(E.Currency.Gold, 1234);
        Game.PlayerM.IncreaseCurrency(E.Currency.Epic, 56);
        Game.UseItemM.BoughtItem(Game.UseItemM.GetItemById(2), false, 3);
        Game.UseItemM.EquipItem(Game.UseItemM.GetItemById(2), 0);
        Game.GearM.BoughtGear(Game.GearM.GetGearByID(1));
        Game.GearM.EquipGear(Game.GearM.GetGearByID(1));
        RuneManager.AddRuneToPlayerInventory(RuneRarity.Epic);
        RuneManager.AddRuneToPlayerInventory(RuneRarity.Common);
        RuneManager.EquipRuneToSlot(0, 0);
        Game.PetM.BuyPet(1, false);
        player.highScore = 777;
        Game.MapM.SetNodeStatus(3, 2);
        player.DungeonInfo.SetLastExitTime(DateTime.Now.AddMinutes(5));
        player.sawTutorial = true;
    }

    [Fact]
    public void ProgressAndSettingsSurviveARestart()
    {
        StartGame(60);
        MakeProgress();
        SaveDataManager.Settings.hasRated = true;
        SaveDataManager.SaveSettings();
        SaveDataManager.SavePlayerData();
        string saved = Players();
        int dungeonDay = SaveDataManager.Settings.dungeonDay;

        StartGame(60);

        Assert.Equal(saved, Players());
        PlayerDef player = Game.PlayerM.CurPlayer;
        Assert.Equal(500 + 1234, player.CurrencyGold);
        Assert.Equal(1, Game.PetM.GetPetLevel(1));
        Assert.Same(Game.GearM.GetGearByID(1), player.curGear[(int)Game.GearM.GetGearByID(1).gearType]);
        Assert.Single(RuneManager.InvSlots);
        Assert.True(player.DungeonInfo.GetSecondsTillNextRun() > 0);
        Assert.True(SaveDataManager.Settings.hasRated);
        Assert.Equal(dungeonDay, SaveDataManager.Settings.dungeonDay);
        Assert.Equal(2, SaveDataManager.Settings.timesPlayed);
        Assert.Equal(2, SaveDataManager.SaveData.SessionCount);
    }

    [Fact]
    public void TheInitialSyncLoadsTheCloudCopyOnlyOverALocalSaveWithFewerSessions()
    {
        StartGame(60);
        MakeProgress();
        SaveDataManager.SavePlayerDataToCloud();
        string saved = Players();
        TimeSpan played = TimeSpan.Zero;
        PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution("SaveData", DataSource.ReadNetworkOnly,
            ConflictResolutionStrategy.UseLongestPlaytime, (status, game) => played = game.TotalTimePlayed);
        Assert.True(played > TimeSpan.Zero);

        // The local save is lost: the cloud copy comes back into the slots.
        File.Delete(SaveFile);
        StartGame(60);
        Assert.Equal(saved, Players());
        Assert.Contains("[Save] Loaded the cloud player data (1 sessions)", log.ToString());

        // The local save has played on since: it stays.
        Game.PlayerM.IncreaseCurrency(E.Currency.Gold, 1);
        SaveDataManager.SavePlayerData();
        StartGame(60);
        Assert.Equal(500 + 1235, Game.PlayerM.CurPlayer.CurrencyGold);
        Assert.Contains("[Save] Kept the local player data (2 sessions, cloud 1)", log.ToString());
    }

    [Fact]
    public void AMissingFileStartsAnewAndAnUnreadableOneIsReportedThenSavedOver()
    {
        File.WriteAllText(SaveFile, "<PlayerSaveData><Players><PlayerDef><level>");

        StartGame(60);

        Assert.Contains("[Save] Couldn't read " + SaveFile, log.ToString());
        Assert.DoesNotContain("settings.xml", log.ToString());
        Assert.Equal(1, SaveDataManager.Settings.timesPlayed);
        Assert.Equal(500, Game.PlayerM.CurPlayer.CurrencyGold);
        Assert.False(Game.PlayerM.CurPlayer.sawTutorial);
        // The sign-in saved the new game over the unreadable file.
        var saved = XMLUtil.LoadXMLAs<SaveDataManager.PlayerSaveData>(SaveFile, false);
        Assert.Equal(3, saved.Players.Count);
        Assert.Equal(1, saved.SessionCount);
    }

    [Fact]
    public void TheCloudSaveSendsNothingWhenNotSignedInAndAFailedOpenIsRaised()
    {
        Social.Active = new Local();
        SceneManager.LoadScene("sceneGame");
        SaveDataManager.SavePlayerDataToCloud();
        Assert.Contains("[GOOGLE] Can't save to cloud. Player is not authenticated.", log.ToString());
        Assert.False(Directory.Exists(Path.Combine(dir, "PlayGamesSavedGames")));

        // Signed in, but Play Games was never made the platform: the open throws.
        Social.localUser.Authenticate(null);
        bool failed = false;
        Action onFail = () => failed = true;
        TinyGPS.OnSaveFileOpenFail += onFail;
        try
        {
            SaveDataManager.SavePlayerDataToCloud();
        }
        finally
        {
            TinyGPS.OnSaveFileOpenFail -= onFail;
        }
        Assert.True(failed);
    }
}
