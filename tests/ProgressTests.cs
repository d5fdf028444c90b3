// Issue 14: the progression screens and systems (achievements, quests and crusades, party quest and prize, tiny
// prize, squire, legend bonus and perks, pets), through sceneGame and the game's own calls.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class ProgressTests : SceneTest
{
    // The game started to the player panel, the start's notices closed.
    static PlayerDef Start()
    {
        // Opens the player panel and gives it 60 frames before the tests read it.
        StartGame();
        CloseNotices();
        Game.UI.ShowPanel(UIManager.Panels.Player);
        StandIn.RunFrames(60);
        return Player;
    }

    static bool Shown(string path)
    {
        // GameObject.Find returns only active objects, so a hidden object counts as not shown.
        return GameObject.Find(Cam + path) != null;
    }

    [Fact]
    public void AchievementsUnlockOnceAtTheirGoalWithBannerPlatformAndReward()
    {
        PlayerDef p = Start();
        int gold = p.CurrencyGold, tickets = p.currencyChallengeTickets;

        // A block (PlayerController's report): "I Blocked!" (goal 1, 50 gold) unlocks, "Blocker" (goal 10) counts.
        Game.AchievementM.UpdateProgress(Sloot.ACHIEVEMENT_TYPE_BLOCK, 1f);
        // Thirty frames bring the unlock banner in nearly fully visible, and the Local social
        // platform has the achievement at 100 percent.
        StandIn.RunFrames(30);
        Assert.Equal("I Blocked!", Text(Cam + "panelComponents/cmpAchievementUnlocked/labelName"));
        Assert.True(GameObject.Find(Cam + "panelComponents/cmpAchievementUnlocked").GetComponent<UIWidget>().alpha > 0.9f);
        Assert.Equal(100d, ((Local)Social.Active).Achievements["ANDROID_ACHIEVEMENT_ID_23"]);
        Game.AchievementM.UpdateProgress(Sloot.ACHIEVEMENT_TYPE_BLOCK, 1f);
        // The second block pays no second 50 gold; Blocker's progress at index 24 counts both
        // blocks.
        Assert.Equal(gold + 50, p.CurrencyGold);
        Assert.Equal(2f, p.achievementProgress[24]);

        // A kill counts for the achievement of that monster only: the Great Bat (21) gives gear 1.
        Game.AchievementM.UpdateProgress(Sloot.ACHIEVEMENT_TYPE_MONSTER_KILL, 1f, 21);
        // A kill of monster 21 leaves the achievement at index 13 untouched.
        Assert.Equal(0f, p.achievementProgress[13]);
        Assert.True(p.ownedGear[1]);

        // The whole map (MapManager sets the share): 10% gives 5 tickets, 100% key item 18; 50% is switched off.
        Game.AchievementM.UpdateProgress(Sloot.ACHIEVEMENT_TYPE_WORLD_MAP_COMPLETE, 100f, -1, null, true);
        // Progress jumping straight to 100 still pays the 10% reward of 5 tickets along with key
        // item 18.
        Assert.Equal(tickets + 5, p.currencyChallengeTickets);
        Assert.Equal(1, Game.KeyItemM.GetKeyItemStatus(18));
        Assert.Equal(0f, p.achievementProgress[40]);
    }

    [Fact]
    public void TwoQuestsCompletedCloseTogetherPayAndShowOneAfterTheOther()
    {
        PlayerDef p = Start();
        int gold = p.CurrencyGold, orbs = p.PetInfo.PetOrbs;
        p.crusades = new List<CrusadeDef> { new CrusadeDef("Defeat 2 enemies", CrusadeType.Kill, 2, PrizeTypes.Gold, 500),
            new CrusadeDef("Block 1 attack", CrusadeType.Block, 1, PrizeTypes.PetOrbs, 5) };

        CrusadeManager.UpdateProgress(CrusadeType.Kill, 1);
        // One kill of two pays nothing.
        Assert.Equal(gold, p.CurrencyGold);
        CrusadeManager.UpdateProgress(CrusadeType.Kill, 1);
        StandIn.RunFrames(1);
        CrusadeManager.UpdateProgress(CrusadeType.Block, 1);
        CrusadeManager.UpdateProgress(CrusadeType.Kill, 1);
        // The third kill, after the Kill quest is complete, does not pay again: gold rises by 500
        // only once, and orbs by 5 for the block.
        Assert.Equal(gold + 500, p.CurrencyGold);
        Assert.Equal(orbs + 5, p.PetInfo.PetOrbs);
        Assert.Equal(CrusadeStatus.collectedAward, p.crusades[0].status);

        const string banner = "panelComponents/cmpQuestCompletion/labelDesc";
        // The banners queue: the first completion shows first, and the second 100 frames later.
        StandIn.RunFrames(100);
        Assert.Equal("Defeat 2 enemies", Text(Cam + banner));
        StandIn.RunFrames(100);
        Assert.Equal("Block 1 attack", Text(Cam + banner));
    }

    [Fact]
    public void DailyCrusadesAreDrawnAtTheStartForThePlayerWithTheQuestBoard()
    {
        Start();
        // The Marsh Shop (node 63) hands over the Quest Board it hides.
        Game.MapM.DoNodeAction(Game.MapM.GetMapNodeByID(63));
        // Saving puts the Quest Board into the save data the next start reads.
        SaveDataManager.SavePlayerData(false);

        Start();
        List<CrusadeDef> crusades = SaveDataManager.SaveData.Players[0].crusades;
        // The next start draws kCrusadesPerDay fresh quests for player 0, with the first two names
        // differing; player 1, without the board, gets none.
        Assert.Equal(CrusadeManager.kCrusadesPerDay, crusades.Count);
        Assert.NotEqual(crusades[0].name, crusades[1].name);
        Assert.True(crusades.TrueForAll(c => c.status == CrusadeStatus.inProgress && c.progress == 0));
        Assert.Empty(SaveDataManager.SaveData.Players[1].crusades);
    }

    [Fact]
    public void PartyQuestFillsItsBarsNoticesATierOnceAndOkayClosesEvenWithoutGoalData()
    {
        Start();
        Assert.True(Shown("panelPlayer/buttonPartyQuest"));
        // Adds 2500 m of distance to the party quest's global goal.
        ServerManager.TryAddProgress(GlobalGoalType.DISTALL, 2500);
        StandIn.RunFrames(5);

        Click(Cam + "panelPlayer/buttonPartyQuest", 90);
        const string pq = "popupPartyQuest/Main/";
        Assert.Equal("Tier 2", Text(Cam + pq + "Bar1/Bar1_TitleTier"));
        Assert.Equal("Next tier in 2500 m", Text(Cam + pq + "Bar1/Bar1_Label"));
        // The tier bar holds 500 of a 3000 m tier, which leaves the 2500 m shown in the label.
        Assert.Equal(500f / 3000f, GameObject.Find(Cam + pq + "Bar1/Bar1_Fill").GetComponent<UISprite>().fillAmount, 3);
        Assert.Equal("Prize in " + (1000000 - ServerManager.CurrentGlobalGoal.Current) + " m", Text(Cam + pq + "Bar2/Bar2_Label"));
        // Reaching the tier raises the confirmation notice once; reopening the popup below brings
        // no second notice.
        Assert.Equal("You've completed the First Quest!", Text(Cam + "popupConfirmation(Clone)/labelMessage"));
        Click(Cam + "popupConfirmation(Clone)/buttonNo");
        Click(Cam + pq + "Okay");
        Assert.False(Shown("popupPartyQuest"));

        Click(Cam + "panelPlayer/buttonPartyQuest", 90);
        Assert.False(Shown("popupConfirmation(Clone)"));
        Click(Cam + pq + "Okay");

        // With no goal data at all, Okay must still close the popup.
        ServerManager.CurrentGlobalGoal = null;
        Game.PopupM.SetActivePopup("popupPartyQuest", false);
        StandIn.RunFrames(30);
        Click(Cam + pq + "Okay");
        Assert.False(Shown("popupPartyQuest"));

        // A server without a party quest leaves the button hidden.
        string xml = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "ServerSettings.xml"));
        int goal = xml.IndexOf("<GlobalGoal>");
        // The removal spans from <GlobalGoal> through the 13 characters of "</GlobalGoal>",
        // dropping the whole party quest section.
        File.WriteAllText(Path.Combine(dir, "ServerSettings.xml"), xml.Remove(goal, xml.IndexOf("</GlobalGoal>") + 13 - goal));
        Start();
        Assert.False(Shown("panelPlayer/buttonPartyQuest"));
    }

    [Fact]
    public void PartyPrizeUnlocksTheTiersReachedAndTheSharedPrize()
    {
        Start();
        GlobalGoalInfo info = SaveDataManager.SaveData.goalInformation;
        info.fullProgress += 5000;
        // The old goal's current value passes its goal by 10, so the shared prize (item 4) is
        // unlocked and reads Complete!
        info.oldGoal.Current = info.oldGoal.Goal + 10;

        Game.PopupM.SetActivePopup("popupPartyPrize");
        StandIn.RunFrames(90);
        const string pp = "popupPartyPrize/Main/";
        Assert.False(Shown(pp + "Item1/Item1_Lock"));
        Assert.False(Shown(pp + "Item2/Item2_Lock"));
        // Items 1, 2 and 4 are unlocked and only item 3 stays locked.
        Assert.True(Shown(pp + "Item3/Item3_Lock"));
        Assert.False(Shown(pp + "Item4/Item4_Lock"));
        Assert.Equal("Missed next reward by 5000 m", Text(Cam + pp + "PersonalProgress/PersonalProgress_Label"));
        Assert.Equal("Complete!", Text(Cam + pp + "Item4/Item4_BarLabel"));
        Click(Cam + pp + "Okay");
        Assert.False(Shown("popupPartyPrize"));
    }

    [Fact]
    public void TinyPrizeAndSquireShowWhatTheyAreGivenAndClose()
    {
        Start();
        // Three orbs show as x3 with the pet orb icon.
        Game.PopupM.SetActivePopup(E.PopupList.TinyPrize).GetComponent<PopupTinyPrize>().SetContentsCurrency(E.Currency.Orbs, 3, "Bonus Box!", "You found");
        StandIn.RunFrames(30);
        Assert.Equal("x3", Text(Cam + "popupTinyPrize/Currency/Currency_Amount"));
        Assert.Equal("icon_petorb", GameObject.Find(Cam + "popupTinyPrize/Currency/Currency_Icon").GetComponent<UISprite>().spriteName);
        Click(Cam + "popupTinyPrize/Okay");
        Assert.False(Shown("popupTinyPrize"));

        // The boosts tab of the item shop brings the squire until the boost shop is seen.
        Click(Cam + "panelPlayer/buttonItems", 60);
        Click(Cam + "popupItems(Clone)/buttonBuffsTab");
        // The squire is not shown at once; after 300 frames its welcome story is.
        Assert.False(Shown("popupSquire/Close"));
        StandIn.RunFrames(300);
        Assert.Equal("Welcome to the new Boost Shop! First one is on the house!", Text(Cam + "popupSquire/SlideOutStory/Scroll/Story"));
        Click(Cam + "popupSquire/Close", 90);
        Assert.False(Shown("popupSquire"));
    }

    [Fact]
    public void LegendBonusesListTheLegendLevelAndPerksCountTheirLevel()
    {
        PlayerDef p = Start();
        float hp = Game.PlayerM.GetAttribValue(E.Attribs.MaxHP);
        p.LegendInfo.legendLevel = 2;
        p.LegendInfo.perkLevels[0] = 2;
        // Legend level 2 and perk 0 at level 2 together add 60 to MaxHP over the base read before.
        Assert.Equal(hp + 50f + 10f, Game.PlayerM.GetAttribValue(E.Attribs.MaxHP));

        // Instantiated directly under UI Root rather than through the popup manager; one frame
        // lets it fill its list.
        GameObject list = GameObject.Instantiate(Resources.Load<GameObject>("UI/Popups/popupLegendBonus"), GameObject.Find("UI Root").transform);
        StandIn.RunFrames(1);
        Func<int, string> desc = i => list.transform.Find("parentItems/panelGrid/item" + i + "/labelDesc").GetComponent<UILabel>().text;
        Assert.Equal(LegendBonusData.BonusDefs[1].desc, desc(1));
        Assert.Equal("[00FF00]Next:[-] " + LegendBonusData.BonusDefs[2].desc, desc(2));
        // At legend level 2, tier 1 shows its text, tier 2 shows as Next, and tier 3 stays hidden
        // as ???.
        Assert.Equal("???", desc(3));

        p.LegendInfo.legendLevel = 25;
        // SetContent redraws the list for the new level, so tier 19 now shows its text.
        list.GetComponent<PopupLegendBonus>().SetContent();
        Assert.Equal(LegendBonusData.BonusDefs[19].desc, desc(19));

        // Tiers 8 and 9 add what they label, as fractions: Crit Chance +5%, Bomb Dmg +50 (as Crit Dmg +50).
        Func<E.Attribs, float> at = a => Game.PlayerM.GetAttribValue(a);
        // Comparing level 7 with level 9 isolates what tiers 8 and 9 add.
        p.LegendInfo.legendLevel = 7;
        float[] low = { at(E.Attribs.CritChance), at(E.Attribs.BombDamage) };
        p.LegendInfo.legendLevel = 9;
        Assert.Equal(new[] { low[0] + 0.05f, low[1] + 0.5f }, new[] { at(E.Attribs.CritChance), at(E.Attribs.BombDamage) });
    }

    [Fact]
    public void PetsAreBoughtEquippedOnlyWhenOwnedAndEarnXPUpToTheNextLevel()
    {
        PlayerDef p = Start();
        p.CurrencyGold = 5000;
        Game.PetM.BuyPet(1);
        // Pet 1 costs exactly the 5000 gold given; once bought it is level 1 and equipped.
        Assert.Equal(0, p.CurrencyGold);
        Assert.Equal(1, Game.PetM.GetPetLevel(1));
        Assert.Equal(1, p.PetInfo.CurPet);

        Game.PetM.EquipPet(0);
        // Equipping pet 0, not yet owned, leaves pet 1 equipped.
        Assert.Equal(1, p.PetInfo.CurPet);

        // The equipped pet at level 1 needs 100 XP.
        Game.PetM.AddXP(300);
        // XP stops at the level's need rather than carrying over: of 300 given, 100 is kept.
        Assert.Equal(100, Game.PetM.GetPetXP(1));

        // XP given to another pet goes by that pet's need (pet 0 at level 1: 100).
        Game.PetM.BuyPet(0, false);
        Game.PetM.EquipPet(1);
        Game.PetM.AddXP(200, 0);
        // Pet 0 is not equipped, yet its 200 XP is capped by its own need of 100.
        Assert.Equal(100, Game.PetM.GetPetXP(0));
    }
}
