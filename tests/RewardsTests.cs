// Issue 11: the daily login reward and bonus boxes, through sceneGame and the game's own calls.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts sceneGame on the test's own empty data folder, acts through the game's calls,
/// and then checks the on-screen labels and the save file that Saved() reads back.
/// </summary>
public class RewardsTests : SceneTest
{
    [Fact]
    public void StartADayAfterTheLastLoginPaysTheNextRewardOfTheCycleShowsItAndSaves()
    {
        // The data folder is still empty, so this start finds no saved player. That is why the
        // first reward slot is the one paid.
        StartGame();
        // The first start has no last login: day 1 of the cycle, prize 250 (500 gold).
        Assert.Equal("500 Gold", Text(Cam + "popupDailyLogin(Clone)/rewards/reward0/labelName"));
        Assert.Equal(500, Saved().Players[0].currentGold);

        PlayerDef player = Game.CurPlayer;
        // Moving the last login 25 hours back from the server clock puts it inside the 22 to 48
        // hour window that the streak test probes. The next start should therefore count a
        // consecutive day.
        player.LoginInfo.LastLoginTime = (Game.Server.Settings.CurrentTimeUTC - TimeSpan.FromHours(25)).ToString();
        // The backdated time reaches the next start only through the file. StartGame builds a new
        // world and reads the data folder as it finds it.
        SaveDataManager.SavePlayerData(false);
        StartGame();

        Assert.Equal("Day [FFC407]2[-] of 5", Text(Cam + "popupDailyLogin(Clone)/labelDay"));
        Assert.Equal("3x Warrior's Drink", Text(Cam + "popupDailyLogin(Clone)/rewards/reward1/labelName"));
        // The first slot still shows its claimed mark on day 2, so paid rewards stay marked across
        // starts.
        Assert.True(GameObject.Find(Cam + "popupDailyLogin(Clone)/rewards/reward0/spriteClaimed").activeInHierarchy);
        DailyLoginInfo saved = Saved().Players[0].LoginInfo;
        // Streak and cycle are separate counters in the save. After two starts they hold 1 and 2.
        Assert.Equal(1, saved.LoginStreak);
        Assert.Equal(2, saved.LoginCycle);
    }

    [Fact]
    public void StreakGrowsFrom22To48HoursResetsAfterAndPaysItsGoldOnce()
    {
        // The start's popup is closed so that no popup remains before CheckLoginStreak is called
        // directly.
        StartGame();
        Click(Cam + "popupDailyLogin(Clone)/buttonClose");
        PlayerDef player = Game.CurPlayer;
        DailyLoginInfo info = player.LoginInfo;
        // Every call below gets `now` or an exact offset of it, so the hour gaps are exact and do
        // not depend on the server clock.
        DateTime now = DateTime.UtcNow;

        info.LastLoginTime = (now - TimeSpan.FromHours(21)).ToString();
        info.LoginStreak = 9;
        info.LoginCycle = 0;
        int gold = player.currentGold;
        Assert.Null(PopupManager.activePopup);
        // A 21-hour gap is below the window's 22-hour floor. The streak stays 9 and no gold is
        // paid.
        DailyLoginManager.CheckLoginStreak(player, now);
        Assert.Equal(9, info.LoginStreak);
        Assert.Equal(gold, player.currentGold);

        // Streak 10 in the first cycle: 2 x 500 + 500 bonus, with prize 250 (500 gold).
        info.LastLoginTime = (now - TimeSpan.FromHours(30)).ToString();
        DailyLoginManager.CheckLoginStreak(player, now);
        Assert.Equal(10, info.LoginStreak);
        Assert.Equal(1, info.LoginCycle);
        // The gold adds up as 1500 streak gold plus the 500-gold prize, which is 2000.
        Assert.Equal(gold + 2000, player.currentGold);
        Assert.Equal("Streak Bonus [FFC407]x2[-]", Text(Cam + "popupDailyLogin(Clone)/labelStreak"));
        Click(Cam + "popupDailyLogin(Clone)/buttonClose");

        // One hour after the paid login is below the window's floor, so the streak stays 10 and
        // the day is not counted twice.
        DailyLoginManager.CheckLoginStreak(player, now.AddHours(1));
        Assert.Equal(10, info.LoginStreak);

        // The cycle is set to its last index before the gap grows past 48 hours. Both counters are
        // then expected at 0, not at kRewardCount.
        info.LoginCycle = DailyLoginManager.kRewardCount - 1;
        DailyLoginManager.CheckLoginStreak(player, now.AddHours(49));
        Assert.Equal(0, info.LoginStreak);
        Assert.Equal(0, info.LoginCycle);
    }

    [Fact]
    public void MiniBonusBoxComesAfterItsMinutesWithinTheDailyLimitAndNotWhileABoxOrOfferIsUp()
    {
        StartGame();
        PlayerDef player = Game.CurPlayer;
        BonusBoxSettings settings = Game.BonusBoxSettings;
        player.miniBoxBonusDayOfYear = UnbiasedTime.Instance.Now().DayOfYear;
        player.miniBoxDayOfYearCount = settings.miniBoxDailyShowMax + 1;
        // The daily count already exceeds the limit, and the timer sits 0.5 s short of
        // miniBoxShowMins minutes.
        player.currentMiniBonusShowTime = settings.miniBoxShowMins * 60 - 0.5f;

        // Adding 0.4 leaves the timer 0.1 s short, so no chest appears.
        BonusBox.TrySpawnMiniBonusChest(0.4f);
        Assert.Equal(0, BonusBox.activeSceneChests);
        // Adding 0.2 puts the timer 0.1 s past the threshold. The daily limit blocks the chest,
        // but the timer still resets to 0.
        BonusBox.TrySpawnMiniBonusChest(0.2f);
        Assert.Equal(0, BonusBox.activeSceneChests);
        Assert.Equal(0f, player.currentMiniBonusShowTime);

        // The next day the count starts again.
        player.miniBoxBonusDayOfYear--;
        player.currentMiniBonusShowTime = settings.miniBoxShowMins * 60;
        BonusBox.TrySpawnMiniBonusChest(0.1f);
        Assert.Equal(1, BonusBox.activeSceneChests);
        // The count is expected at 2, not the stale limit plus two, so the day change restarted
        // it.
        Assert.Equal(2, player.miniBoxDayOfYearCount);

        // With a chest already in the scene, a 1 s tick resets the timer without spawning a second
        // chest.
        BonusBox.TrySpawnMiniBonusChest(1f);
        Assert.Equal(0f, player.currentMiniBonusShowTime);
        GameObject.Find("BonusBox(Clone)").GetComponent<BonusBox>().Kill();
        Game.UI.hud.shoutOutOffer.SetStatus(true);
        // After the chest is killed, an active shout-out offer blocks the spawn in the same way
        // and still resets the timer.
        BonusBox.TrySpawnMiniBonusChest(1f);
        Assert.Equal(0f, player.currentMiniBonusShowTime);
    }

    [Fact]
    public void BonusBoxInARunIsTouchedAndItsOfferPaysItsGoldAsCoinsIntoTheHUD()
    {
        StartGame();
        Click(Cam + "popupDailyLogin(Clone)/buttonClose");
        // The fixed seed makes the run's spawns and the box's loot repeatable. The sprite name
        // checked later depends on it.
        UnityEngine.Random.InitState(3);
        PlayerDef player = Game.CurPlayer;
        player.sawTutorial = true;
        // The high MaxHP keeps the hero alive through up to 1000 rounds of tapping and 8 frames
        // each.
        player.staticAttribs[(int)E.Attribs.MaxHP] = 2000;
        // The timer starts one second short, so the box comes early in the run.
        player.currentMiniBonusShowTime = Game.BonusBoxSettings.miniBoxShowMins * 60 - 1;
        Game.StartGameMode(E.GameModes.Endless);
        // The loop taps on the right side of the screen until the touched box has turned into an
        // offer.
        for (int i = 0; i < 1000 && !CmpShoutoutOffer.ActiveOffer; i++)
        {
            StandIn.Tap(600, 640);
            StandIn.RunFrames(8);
        }
        Assert.True(CmpShoutoutOffer.ActiveOffer);
        Assert.Equal("lootchest_icon_3_1", GameObject.Find("CmpShoutoutOffer/Button").GetComponent<UISprite>().spriteName);
        // Once the box is touched it has left the scene, so only the offer is left.
        Assert.Equal(0, BonusBox.activeSceneChests);

        StandIn.RunFrames(120);
        int gold = Game.PlayerM.gold;
        Click(Cam + "panelHUD/containerOffer/CmpShoutoutOffer/Button");
        // Right after the click the gold is still short of the full 500, because it arrives as
        // coins flying into the HUD over the next frames.
        Assert.True(Game.PlayerM.gold < gold + 500);
        StandIn.RunFrames(60);
        Assert.Equal(gold + 500, Game.PlayerM.gold);
        Assert.Equal(Game.PlayerM.gold.ToString(), Text(Cam + "panelHUD/containerGold/labelGold"));
        Assert.False(CmpShoutoutOffer.ActiveOffer);
        Assert.Equal("Bonus Box!", Text(Cam + "popupTinyPrize/Title"));
    }
}
