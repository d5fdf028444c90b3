/*
 * Builds a debug-only cheat panel whose buttons edit the current player's items, spells, skills,
 * gear, pets, achievements, currencies, stats and quests, and also change the game clock speed and
 * level distance, show ads, save or sync data, open the revive popup and schedule a notification.
 * Awake looks up every widget by name in a components dictionary and then, only in debug builds,
 * binds each button to a small helper. Most helpers treat 0 as a reset, treat one sentinel (-1,
 * -999, 5 or 10, depending on the helper) as "set to a fixed value", and add any other amount.
 * Start reopens the last tab and destroys the popup outside debug builds. Static fields keep the
 * tab and the auto-attack and auto-block settings across popup instances, and the static
 * UpdateAutoAttackAndBlock reads them to fire timed arena attacks and blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Calls NGUIPopup's Awake and Start on both the debug and non-debug paths, so the base popup setup
/// always runs. Instance fields hold widget references for one opened popup. The static fields
/// further down outlive that popup and are shared by every instance.
/// </summary>
public class PopupCheats : NGUIPopup {

    #region " Overrides "
    //---------------------------------------------------------------------------------------
    public override void Awake()
    {
        //Setup components in our dictionary for easy reference
        Game.DicAll(this.gameObject, out this.components);

        // Set up member variables to components in the dictionary for speedy reference later.
        // These just setup our variables
        this.Tab_0_ButtonNGUI = this.components["Tab_0_ButtonNGUI"] as ButtonNGUI;
		// Each key string is spelled exactly like its field name. If a prefab child is renamed,
		// its key must change here too. Otherwise Awake stops at that lookup with an exception and
		// none of the callbacks below are bound.
		this.Tab_1_ButtonNGUI = this.components["Tab_1_ButtonNGUI"] as ButtonNGUI;
		this.Tab_2_ButtonNGUI = this.components["Tab_2_ButtonNGUI"] as ButtonNGUI;
		this.Tab_3_ButtonNGUI = this.components["Tab_3_ButtonNGUI"] as ButtonNGUI;

		this.MaxAllItems_ButtonNGUI = this.components["MaxAllItems_ButtonNGUI"] as ButtonNGUI;
		this.UseItemsPlus5_ButtonNGUI = this.components["UseItemsPlus5_ButtonNGUI"] as ButtonNGUI;
		this.UseItemsMinus5_ButtonNGUI = this.components["UseItemsMinus5_ButtonNGUI"] as ButtonNGUI;
		this.UseItemsZero_ButtonNGUI = this.components["UseItemsZero_ButtonNGUI"] as ButtonNGUI;

		this.MaxAllSpells_ButtonNGUI = this.components["MaxAllSpells_ButtonNGUI"] as ButtonNGUI;
		this.SpellsZero_ButtonNGUI = this.components["SpellsZero_ButtonNGUI"] as ButtonNGUI;
		this.SpellsMinus5_ButtonNGUI = this.components["SpellsMinus5_ButtonNGUI"] as ButtonNGUI;
		this.SpellsPlus5_ButtonNGUI = this.components["SpellsPlus5_ButtonNGUI"] as ButtonNGUI;

		this.MaxAllSkills_ButtonNGUI = this.components["MaxAllSkills_ButtonNGUI"] as ButtonNGUI;
		this.SkillsPlus1_ButtonNGUI = this.components["SkillsPlus1_ButtonNGUI"] as ButtonNGUI;
		this.SkillsMinus1_ButtonNGUI = this.components["SkillsMinus1_ButtonNGUI"] as ButtonNGUI;
		this.SkillsZero_ButtonNGUI = this.components["SkillsZero_ButtonNGUI"] as ButtonNGUI;

		this.UnlockAllGear_ButtonNGUI = this.components["UnlockAllGear_ButtonNGUI"] as ButtonNGUI;
		this.ReLockAllGear_ButtonNGUI = this.components["ReLockAllGear_ButtonNGUI"] as ButtonNGUI;

		this.PetsPlus1_ButtonNGUI = this.components["PetsPlus1_ButtonNGUI"] as ButtonNGUI;
		this.PetsMinus1_ButtonNGUI = this.components["PetsMinus1_ButtonNGUI"] as ButtonNGUI;
		this.PetsZeroOut_ButtonNGUI = this.components["PetsZeroOut_ButtonNGUI"] as ButtonNGUI;
		this.UnlockAllPets_ButtonNGUI = this.components["UnlockAllPets_ButtonNGUI"] as ButtonNGUI;

		this.AchievementsOneLessMax_ButtonNGUI = this.components["AchievementsOneLessMax_ButtonNGUI"] as ButtonNGUI;
		this.AchieveZero_ButtonNGUI = this.components["AchieveZero_ButtonNGUI"] as ButtonNGUI;
		this.AchieveMinus1_ButtonNGUI = this.components["AchieveMinus1_ButtonNGUI"] as ButtonNGUI;
		this.AchievePlus1_ButtonNGUI = this.components["AchievePlus1_ButtonNGUI"] as ButtonNGUI;

		this.LegendaryGearPlus1_ButtonNGUI = this.components["LegendaryGearPlus1_ButtonNGUI"] as ButtonNGUI;
		this.LegendaryGearMinus1_ButtonNGUI = this.components["LegendaryGearMinus1_ButtonNGUI"] as ButtonNGUI;
		this.LegendaryGearZero_ButtonNGUI = this.components["LegendaryGearZero_ButtonNGUI"] as ButtonNGUI;
		this.GetAllLegendaryGear_ButtonNGUI = this.components["GetAllLegendaryGear_ButtonNGUI"] as ButtonNGUI;


		this.MaxOutPlayerLevel_ButtonNGUI = this.components["MaxOutPlayerLevel_ButtonNGUI"] as ButtonNGUI;
		this.PlayerLevelToOne_ButtonNGUI = this.components["PlayerLevelToOne_ButtonNGUI"] as ButtonNGUI;
		this.PlayerLevelMinusOne_ButtonNGUI = this.components["PlayerLevelMinusOne_ButtonNGUI"] as ButtonNGUI;
		this.PlayerLevelPlusOne_ButtonNGUI = this.components["PlayerLevelPlusOne_ButtonNGUI"] as ButtonNGUI;
		this.PlayerLevelPlusTen_ButtonNGUI = this.components["PlayerLevelPlusTen_ButtonNGUI"] as ButtonNGUI;

		this.GoldPlus100K_ButtonNGUI = this.components["GoldPlus100K_ButtonNGUI"] as ButtonNGUI;
		this.GoldPlusOneK_ButtonNGUI = this.components["GoldPlusOneK_ButtonNGUI"] as ButtonNGUI;
		this.GoldZero_ButtonNGUI = this.components["GoldZero_ButtonNGUI"] as ButtonNGUI;
		this.GoldMax_ButtonNGUI = this.components["GoldMax_ButtonNGUI"] as ButtonNGUI;
		this.EpicMax_ButtonNGUI = this.components["EpicMax_ButtonNGUI"] as ButtonNGUI;
		this.EpicZero_ButtonNGUI = this.components["EpicZero_ButtonNGUI"] as ButtonNGUI;
		this.EpicPlusOneK_ButtonNGUI = this.components["EpicPlusOneK_ButtonNGUI"] as ButtonNGUI;
		this.EpicPlus100K_ButtonNGUI = this.components["EpicPlus100K_ButtonNGUI"] as ButtonNGUI;

		this.GameSpeedPlus1_ButtonNGUI = this.components["GameSpeedPlus1_ButtonNGUI"] as ButtonNGUI;
		this.GameSpeedPlusPoint1_ButtonNGUI = this.components["GameSpeedPlusPoint1_ButtonNGUI"] as ButtonNGUI;
		this.GameSpeedMinusPoint1_ButtonNGUI = this.components["GameSpeedMinusPoint1_ButtonNGUI"] as ButtonNGUI;
		this.GameSpeedZero_ButtonNGUI = this.components["GameSpeedZero_ButtonNGUI"] as ButtonNGUI;
		this.GameSpeedMax_ButtonNGUI = this.components["GameSpeedMax_ButtonNGUI"] as ButtonNGUI;

		this.LevelDistanceMinus100_ButtonNGUI = this.components["LevelDistanceMinus100_ButtonNGUI"] as ButtonNGUI;
		this.LevelDistanceMax_ButtonNGUI = this.components["LevelDistanceMax_ButtonNGUI"] as ButtonNGUI;
		this.LevelDistZero_ButtonNGUI = this.components["LevelDistZero_ButtonNGUI"] as ButtonNGUI;
		this.LevelDistPlus10_ButtonNGUI = this.components["LevelDistPlus10_ButtonNGUI"] as ButtonNGUI;
		this.LevelDistPlus100_ButtonNGUI = this.components["LevelDistPlus100_ButtonNGUI"] as ButtonNGUI;
		this.DailyDungDistPlus1k_ButtonNGUI = this.components["DailyDungDistPlus1k_ButtonNGUI"] as ButtonNGUI;
		this.DailyDungDistPlus100_ButtonNGUI = this.components["DailyDungDistPlus100_ButtonNGUI"] as ButtonNGUI;
		this.DailyDungDistZero_ButtonNGUI = this.components["DailyDungDistZero_ButtonNGUI"] as ButtonNGUI;
		this.DailyDungDistMax_ButtonNGUI = this.components["DailyDungDistMax_ButtonNGUI"] as ButtonNGUI;
		this.DailyDungDistMinus1k_ButtonNGUI = this.components["DailyDungDistMinus1k_ButtonNGUI"] as ButtonNGUI;

		this.ShowRevivePopup_ButtonNGUI = this.components["ShowRevivePopup_ButtonNGUI"] as ButtonNGUI;

		this.ShowAdUnity_ButtonNGUI = this.components["ShowAdUnity_ButtonNGUI"] as ButtonNGUI;
		this.ShowAdChartboost_ButtonNGUI = this.components["ShowAdChartboost_ButtonNGUI"] as ButtonNGUI;
		this.ShowAdAdMob_ButtonNGUI = this.components["ShowAdAdMob_ButtonNGUI"] as ButtonNGUI;
		this.ShowAdAppLovin_ButtonNGUI = this.components["ShowAdAppLovin_ButtonNGUI"] as ButtonNGUI;
		this.ShowAdAppLovinInter_ButtonNGUI = this.components["ShowAdAppLovinInter_ButtonNGUI"] as ButtonNGUI;
		this.ShowAdAdMobInter_ButtonNGUI = this.components["ShowAdAdMobInter_ButtonNGUI"] as ButtonNGUI;
		this.ShowAdChartboostInter_ButtonNGUI = this.components["ShowAdChartboostInter_ButtonNGUI"] as ButtonNGUI;
		this.ShowAdUnityInter_ButtonNGUI = this.components["ShowAdUnityInter_ButtonNGUI"] as ButtonNGUI;

		this.ShowAlert_ButtonNGUI = this.components["ShowAlert_ButtonNGUI"] as ButtonNGUI;
		this.ShowToast_ButtonNGUI = this.components["ShowToast_ButtonNGUI"] as ButtonNGUI;
		this.ShowNotification_ButtonNGUI = this.components["ShowNotification_ButtonNGUI"] as ButtonNGUI;

		this.AutoAttackMinusPoint1_ButtonNGUI = this.components["AutoAttackMinusPoint1_ButtonNGUI"] as ButtonNGUI;
		this.AutoAttackToggle_ButtonNGUI = this.components["AutoAttackToggle_ButtonNGUI"] as ButtonNGUI;
		this.AutoAttackZero_ButtonNGUI = this.components["AutoAttackZero_ButtonNGUI"] as ButtonNGUI;
		this.AutoAttackPlusPoint1_ButtonNGUI = this.components["AutoAttackPlusPoint1_ButtonNGUI"] as ButtonNGUI;
		this.AutoAttackPlus1_ButtonNGUI = this.components["AutoAttackPlus1_ButtonNGUI"] as ButtonNGUI;

		this.AutoBlockPlus1_ButtonNGUI = this.components["AutoBlockPlus1_ButtonNGUI"] as ButtonNGUI;
		this.AutoBlockPlusPoint1_ButtonNGUI = this.components["AutoBlockPlusPoint1_ButtonNGUI"] as ButtonNGUI;
		this.AutoBlockZero_ButtonNGUI = this.components["AutoBlockZero_ButtonNGUI"] as ButtonNGUI;
		this.AutoBlockToggle_ButtonNGUI = this.components["AutoBlockToggle_ButtonNGUI"] as ButtonNGUI;
		this.AutoBlockMinusPoint1_ButtonNGUI = this.components["AutoBlockMinusPoint1_ButtonNGUI"] as ButtonNGUI;

		this.LegendLevelMinus1_ButtonNGUI = this.components["LegendLevelMinus1_ButtonNGUI"] as ButtonNGUI;
		this.LegendLevelMax_ButtonNGUI = this.components["LegendLevelMax_ButtonNGUI"] as ButtonNGUI;
		this.LegendLevelZero_ButtonNGUI = this.components["LegendLevelZero_ButtonNGUI"] as ButtonNGUI;
		this.LegendLevelPlus1_ButtonNGUI = this.components["LegendLevelPlus1_ButtonNGUI"] as ButtonNGUI;
		this.LegendLevelPlus10_ButtonNGUI = this.components["LegendLevelPlus10_ButtonNGUI"] as ButtonNGUI;

		this.PerkPointsPlus10_ButtonNGUI = this.components["PerkPointsPlus10_ButtonNGUI"] as ButtonNGUI;
		this.PerkPointsPlus1_ButtonNGUI = this.components["PerkPointsPlus1_ButtonNGUI"] as ButtonNGUI;
		this.PerkPointsZero_ButtonNGUI = this.components["PerkPointsZero_ButtonNGUI"] as ButtonNGUI;
		this.PerkPointsMax_ButtonNGUI = this.components["PerkPointsMax_ButtonNGUI"] as ButtonNGUI;
		this.PerkPointsMinus1_ButtonNGUI = this.components["PerkPointsMinus1_ButtonNGUI"] as ButtonNGUI;

		this.SkillPointsMinus1_ButtonNGUI = this.components["SkillPointsMinus1_ButtonNGUI"] as ButtonNGUI;
		this.SkillPointsMax_ButtonNGUI = this.components["SkillPointsMax_ButtonNGUI"] as ButtonNGUI;
		this.SkillPointsZero_ButtonNGUI = this.components["SkillPointsZero_ButtonNGUI"] as ButtonNGUI;
		this.SkillPointsPlus1_ButtonNGUI = this.components["SkillPointsPlus1_ButtonNGUI"] as ButtonNGUI;
		this.SkillPointsPlus10_ButtonNGUI = this.components["SkillPointsPlus10_ButtonNGUI"] as ButtonNGUI;

		this.ChallengeTicketsPlus10_ButtonNGUI = this.components["ChallengeTicketsPlus10_ButtonNGUI"] as ButtonNGUI;
		this.ChallengeTicketsPlus1_ButtonNGUI = this.components["ChallengeTicketsPlus1_ButtonNGUI"] as ButtonNGUI;
		this.ChallengeTicketsZero_ButtonNGUI = this.components["ChallengeTicketsZero_ButtonNGUI"] as ButtonNGUI;
		this.ChallengeTicketsMax_ButtonNGUI = this.components["ChallengeTicketsMax_ButtonNGUI"] as ButtonNGUI;
		this.ChallengeTicketsMinus1_ButtonNGUI = this.components["ChallengeTicketsMinus1_ButtonNGUI"] as ButtonNGUI;


		this.TotalDistanceMinus100_ButtonNGUI = this.components["TotalDistanceMinus100_ButtonNGUI"] as ButtonNGUI;
		this.TotalDistanceMax_ButtonNGUI = this.components["TotalDistanceMax_ButtonNGUI"] as ButtonNGUI;
		this.TotalDistanceZero_ButtonNGUI = this.components["TotalDistanceZero_ButtonNGUI"] as ButtonNGUI;
		this.TotalDistancePlus100_ButtonNGUI = this.components["TotalDistancePlus100_ButtonNGUI"] as ButtonNGUI;
		this.TotalDistancePlus1k_ButtonNGUI = this.components["TotalDistancePlus1k_ButtonNGUI"] as ButtonNGUI;

		this.TotalTimePlus1k_ButtonNGUI = this.components["TotalTimePlus1k_ButtonNGUI"] as ButtonNGUI;
		this.TotalTimePlus100_ButtonNGUI = this.components["TotalTimePlus100_ButtonNGUI"] as ButtonNGUI;
		this.TotalTimeZero_ButtonNGUI = this.components["TotalTimeZero_ButtonNGUI"] as ButtonNGUI;
		this.TotalTimeMax_ButtonNGUI = this.components["TotalTimeMax_ButtonNGUI"] as ButtonNGUI;
		this.TotalTimeMinus100_ButtonNGUI = this.components["TotalTimeMinus100_ButtonNGUI"] as ButtonNGUI;

		this.TotalKillsMinus100_ButtonNGUI = this.components["TotalKillsMinus100_ButtonNGUI"] as ButtonNGUI;
		this.TotalKillsMax_ButtonNGUI = this.components["TotalKillsMax_ButtonNGUI"] as ButtonNGUI;
		this.TotalKillsZero_ButtonNGUI = this.components["TotalKillsZero_ButtonNGUI"] as ButtonNGUI;
		this.TotalKillsPlus100_ButtonNGUI = this.components["TotalKillsPlus100_ButtonNGUI"] as ButtonNGUI;
		this.TotalKillsPlus1k_ButtonNGUI = this.components["TotalKillsPlus1k_ButtonNGUI"] as ButtonNGUI;

		this.SavePlayerData_ButtonNGUI = this.components["SavePlayerData_ButtonNGUI"] as ButtonNGUI;
		this.SavePlayerDataPlusCloud_ButtonNGUI = this.components["SavePlayerDataPlusCloud_ButtonNGUI"] as ButtonNGUI;
		this.LoadPlayerDataCloud_ButtonNGUI = this.components["LoadPlayerDataCloud_ButtonNGUI"] as ButtonNGUI;

		this.QuestProgressPlus100_ButtonNGUI = this.components["QuestProgressPlus100_ButtonNGUI"] as ButtonNGUI;
		this.QuestProgressPlus1_ButtonNGUI = this.components["QuestProgressPlus1_ButtonNGUI"] as ButtonNGUI;
		this.QuestProgressZero_ButtonNGUI = this.components["QuestProgressZero_ButtonNGUI"] as ButtonNGUI;
		this.QuestProgressMax_ButtonNGUI = this.components["QuestProgressMax_ButtonNGUI"] as ButtonNGUI;
		this.QuestProgressMinus1_ButtonNGUI = this.components["QuestProgressMinus1_ButtonNGUI"] as ButtonNGUI;
		this.GenerateNewQuests_ButtonNGUI = this.components["GenerateNewQuests_ButtonNGUI"] as ButtonNGUI;

		this.GenRandRune_ButtonNGUI = this.components["GenRandRune_ButtonNGUI"] as ButtonNGUI;
		this.GenRandRunePlus10_ButtonNGUI = this.components["GenRandRunePlus10_ButtonNGUI"] as ButtonNGUI;
		this.GenRandRunePlus100_ButtonNGUI = this.components["GenRandRunePlus100_ButtonNGUI"] as ButtonNGUI;
		this.GenCommonRunePlus100_ButtonNGUI = this.components["GenCommonRunePlus100_ButtonNGUI"] as ButtonNGUI;
		this.GenCommonRunePlus10_ButtonNGUI = this.components["GenCommonRunePlus10_ButtonNGUI"] as ButtonNGUI;
		this.GenCommonRune_ButtonNGUI = this.components["GenCommonRune_ButtonNGUI"] as ButtonNGUI;
		this.GenEpicRune_ButtonNGUI = this.components["GenEpicRune_ButtonNGUI"] as ButtonNGUI;
		this.GenEpicRuneRunePlus10_ButtonNGUI = this.components["GenEpicRuneRunePlus10_ButtonNGUI"] as ButtonNGUI;
		this.GenEpicRunePlus100_ButtonNGUI = this.components["GenEpicRunePlus100_ButtonNGUI"] as ButtonNGUI;

		this.GetChests_ButtonNGUI = this.components["GetChests_ButtonNGUI"] as ButtonNGUI;
		this.GetSacks_ButtonNGUI = this.components["GetSacks_ButtonNGUI"] as ButtonNGUI;
		this.GetBoosts_ButtonNGUI = this.components["GetBoosts_ButtonNGUI"] as ButtonNGUI;

		// This one is cast to ButtonOptionsOkay, not ButtonNGUI, so it needs a component of that
		// exact type under this key, or the field ends up null.
		this.buttonOkay_ButtonOptionsOkay = this.components["buttonOkay_ButtonOptionsOkay"] as ButtonOptionsOkay;
		this.popupCheats_UIPanel = this.components["popupCheats_UIPanel"] as UIPanel;

		// transform.Find with a plain name searches only direct children. A missing child returns
		// null, and reading .gameObject on it throws NullReferenceException. That exception would
		// end Awake before the debug check.
		this.tabContents0 = transform.Find("TabContents_0").gameObject;
		this.tabContents1 = transform.Find("TabContents_1").gameObject;
		this.tabContents2 = transform.Find("TabContents_2").gameObject;
		this.tabContents3 = transform.Find("TabContents_3").gameObject;

		// Outside a debug build no button is armed and the clock is left alone: Start removes the popup.
		if (!GameDetails.isDebug)
		{
			// base.Awake is called here as well because the early return skips the call at the end
			// of the method.
			base.Awake();
			return;
		}

		// Set up UI callbacks
        this.Tab_0_ButtonNGUI.ClickCallback = () =>
        {
            // Each tab button passes its fixed index. TabClick stores that index in the static
            // curTab, so a popup opened later starts on the same tab.
            TabClick(0);
            return;
        };

        this.Tab_1_ButtonNGUI.ClickCallback = () =>
        {
            TabClick(1);
            return;
        };

        this.Tab_2_ButtonNGUI.ClickCallback = () =>
        {
            TabClick(2);
            return;
        };

        this.Tab_3_ButtonNGUI.ClickCallback = () =>
        {
            TabClick(3);
            return;
        };

        this.MaxAllItems_ButtonNGUI.ClickCallback = () =>
        {
            // For UseItemQuantity, -1 is the "max" sentinel, which sets every count to 9999. It is
            // not a decrement. The minus-five button sends -5, which is added.
            UseItemQuantity(-1);
            return;
        };

        this.UseItemsPlus5_ButtonNGUI.ClickCallback = () =>
        {
            UseItemQuantity(5);
            return;
        };

        this.UseItemsMinus5_ButtonNGUI.ClickCallback = () =>
        {
            // -5 goes down UseItemQuantity's add branch with no clamp, so an item count of 3
            // becomes -2.
            UseItemQuantity(-5);
            return;
        };

        this.UseItemsZero_ButtonNGUI.ClickCallback = () =>
        {
            UseItemQuantity(0);
            return;
        };

        this.MaxAllSpells_ButtonNGUI.ClickCallback = () =>
        {
            // SpellQuantity uses the same -1 sentinel as the item helper but a different fixed
            // value.
            SpellQuantity(-1);
            return;
        };

        this.SpellsZero_ButtonNGUI.ClickCallback = () =>
        {
            SpellQuantity(0);
            return;
        };

        this.SpellsMinus5_ButtonNGUI.ClickCallback = () =>
        {
            SpellQuantity(-5);
            return;
        };

        this.SpellsPlus5_ButtonNGUI.ClickCallback = () =>
        {
            SpellQuantity(5);
            return;
        };

        this.MaxAllSkills_ButtonNGUI.ClickCallback = () =>
        {
            // SkillsQuantity uses -999 as its "max" sentinel. Because of that, the -1 sent by the
            // minus-one button is an ordinary decrement here, unlike in the item and spell
            // helpers.
            SkillsQuantity(-999);
            return;
        };

        this.SkillsPlus1_ButtonNGUI.ClickCallback = () =>
        {
            SkillsQuantity(1);
            return;
        };

        this.SkillsMinus1_ButtonNGUI.ClickCallback = () =>
        {
            SkillsQuantity(-1);
            return;
        };

        this.SkillsZero_ButtonNGUI.ClickCallback = () =>
        {
            SkillsQuantity(0);
            return;
        };

        this.UnlockAllGear_ButtonNGUI.ClickCallback = () =>
        {
            // true marks every entry of ownedGear as owned, and false clears every entry.
            // Legendary levels are left unchanged.
            UnlockGear(true);
            return;
        };

        this.ReLockAllGear_ButtonNGUI.ClickCallback = () =>
        {
            UnlockGear(false);
            return;
        };

        this.PetsPlus1_ButtonNGUI.ClickCallback = () =>
        {
            Pets(1);
            return;
        };

        this.PetsMinus1_ButtonNGUI.ClickCallback = () =>
        {
            Pets(-1);
            return;
        };

        this.PetsZeroOut_ButtonNGUI.ClickCallback = () =>
        {
            Pets(0);
            return;
        };

        this.UnlockAllPets_ButtonNGUI.ClickCallback = () =>
        {
            // 5 is the Pets sentinel that sets every pet level to 5. The -1 and +1 buttons are
            // added to each level as plain numbers.
            Pets(5);
            return;
        };

        this.AchievementsOneLessMax_ButtonNGUI.ClickCallback = () =>
        {
            // -999 sets each achievement's progress to one less than its goal, so one more point
            // completes it. For example, a goal of 50 leaves progress at 49.
            AchieveQuantity(-999);
            return;
        };

        this.AchieveZero_ButtonNGUI.ClickCallback = () =>
        {
            AchieveQuantity(0);
            return;
        };

        this.AchieveMinus1_ButtonNGUI.ClickCallback = () =>
        {
            AchieveQuantity(-1);
            return;
        };

        this.AchievePlus1_ButtonNGUI.ClickCallback = () =>
        {
            AchieveQuantity(1);
            return;
        };

        this.LegendaryGearPlus1_ButtonNGUI.ClickCallback = () =>
        {
            LegendaryGear(1);
            return;
        };

        this.LegendaryGearMinus1_ButtonNGUI.ClickCallback = () =>
        {
            LegendaryGear(-1);
            return;
        };

        this.LegendaryGearZero_ButtonNGUI.ClickCallback = () =>
        {
            LegendaryGear(0);
            return;
        };

        this.GetAllLegendaryGear_ButtonNGUI.ClickCallback = () =>
        {
            // 10 is LegendaryGear's sentinel. It sets every legendary-capable gear level to 10
            // rather than adding 10, and it does not change ownership.
            LegendaryGear(10);
            return;
        };

        this.MaxOutPlayerLevel_ButtonNGUI.ClickCallback = () =>
        {
            // PlayerLvl adds 199 and then clamps to the range 0 to 200. From level 1 the result is
            // exactly 200. From level 5 it is 204, clamped to 200.
            PlayerLvl(199);
            return;
        };

        this.PlayerLevelToOne_ButtonNGUI.ClickCallback = () =>
        {
            // PlayerLvl treats 0 as a reset to level 1, not to level 0.
            PlayerLvl(0);
            return;
        };

        this.PlayerLevelMinusOne_ButtonNGUI.ClickCallback = () =>
        {
            // The lower clamp bound is 0, not 1, so pressing this at level 1 leaves level 0.
            // Pressing it again keeps level 0.
            PlayerLvl(-1);
            return;
        };

        this.PlayerLevelPlusOne_ButtonNGUI.ClickCallback = () =>
        {
            PlayerLvl(1);
            return;
        };

        this.PlayerLevelPlusTen_ButtonNGUI.ClickCallback = () =>
        {
            PlayerLvl(10);
            return;
        };

        this.GoldPlus100K_ButtonNGUI.ClickCallback = () =>
        {
            // Positive gold amounts are passed to PlayerManager.IncreaseCurrency. Only -1 and 0
            // write the player field directly.
            CurrencyAlter(E.Currency.Gold, 100000);
            return;
        };

        this.GoldPlusOneK_ButtonNGUI.ClickCallback = () =>
        {
            CurrencyAlter(E.Currency.Gold, 1000);
            return;
        };

        this.GoldZero_ButtonNGUI.ClickCallback = () =>
        {
            CurrencyAlter(E.Currency.Gold, 0);
            return;
        };

        this.GoldMax_ButtonNGUI.ClickCallback = () =>
        {
            // -1 writes 99999999 straight into currentGold and does not call IncreaseCurrency.
            CurrencyAlter(E.Currency.Gold, -1);
            return;
        };

        this.EpicMax_ButtonNGUI.ClickCallback = () =>
        {
            CurrencyAlter(E.Currency.Epic, -1);
            return;
        };

        this.EpicZero_ButtonNGUI.ClickCallback = () =>
        {
            CurrencyAlter(E.Currency.Epic, 0);
            return;
        };

        this.EpicPlusOneK_ButtonNGUI.ClickCallback = () =>
        {
            CurrencyAlter(E.Currency.Epic, 1000);
            return;
        };

        this.EpicPlus100K_ButtonNGUI.ClickCallback = () =>
        {
            CurrencyAlter(E.Currency.Epic, 100000);
            return;
        };

        this.GameSpeedPlus1_ButtonNGUI.ClickCallback = () =>
        {
            // GameSpeedAlter adds to Game.Clock.timeMultiplier. Only 0 and -999 are special, so 1
            // and ±0.1 simply accumulate, for example 1.0 becomes 1.1.
            GameSpeedAlter(1f);
            return;
        };

        this.GameSpeedPlusPoint1_ButtonNGUI.ClickCallback = () =>
        {
            GameSpeedAlter(0.1f);
            return;
        };

        this.GameSpeedMinusPoint1_ButtonNGUI.ClickCallback = () =>
        {
            GameSpeedAlter(-0.1f);
            return;
        };

        this.GameSpeedZero_ButtonNGUI.ClickCallback = () =>
        {
            // 0 sets the multiplier to exactly 0, which is a separate value from the clock's
            // isPaused flag set in Awake.
            GameSpeedAlter(0.0f);
            return;
        };

        this.GameSpeedMax_ButtonNGUI.ClickCallback = () =>
        {
            // -999 is the speed sentinel that sets the multiplier to 6.0, whatever it was before.
            GameSpeedAlter(-999f);
            return;
        };

        this.LevelDistanceMinus100_ButtonNGUI.ClickCallback = () =>
        {
            // Only -1 is special in LevelDistanceAlter, so -100 is subtracted from
            // curLevelDistance with no lower bound.
            LevelDistanceAlter(-100);
            return;
        };

        this.LevelDistanceMax_ButtonNGUI.ClickCallback = () =>
        {
            // -1 sets the distance to the current level definition's totalDistance.
            LevelDistanceAlter(-1);
            return;
        };

        this.LevelDistZero_ButtonNGUI.ClickCallback = () =>
        {
            LevelDistanceAlter(0);
            return;
        };

        this.LevelDistPlus10_ButtonNGUI.ClickCallback = () =>
        {
            LevelDistanceAlter(10);
            return;
        };

        this.LevelDistPlus100_ButtonNGUI.ClickCallback = () =>
        {
            LevelDistanceAlter(100);
            return;
        };

        this.DailyDungDistPlus1k_ButtonNGUI.ClickCallback = () =>
        {
            DailyDungeonDistAlter(1000);
            return;
        };

        this.DailyDungDistPlus100_ButtonNGUI.ClickCallback = () =>
        {
            DailyDungeonDistAlter(100);
            return;
        };

        this.DailyDungDistZero_ButtonNGUI.ClickCallback = () =>
        {
            DailyDungeonDistAlter(0);
            return;
        };

        this.DailyDungDistMax_ButtonNGUI.ClickCallback = () =>
        {
            // The max button adds 100000 to the accumulated dungeon distance. It does not set it
            // to 100000, so each press raises it further.
            DailyDungeonDistAlter(100000);
            return;
        };

        this.DailyDungDistMinus1k_ButtonNGUI.ClickCallback = () =>
        {
            // -1000 is added unclamped, so 500 accumulated distance becomes -500.
            DailyDungeonDistAlter(-1000);
            return;
        };

        this.ShowRevivePopup_ButtonNGUI.ClickCallback = () =>
        {
            PopupManager.ShowRevivePopUp();
            return;
        };

        this.AutoAttackMinusPoint1_ButtonNGUI.ClickCallback = () =>
        {
            // AlterAutoAttack changes attackTime, the number of seconds between automatic attacks.
            // This button's +0.1 lengthens the interval, for example from 0.5 to 0.6, so attacks
            // come less often.
            AlterAutoAttack(0.1f);
            return;
        };

        this.AutoAttackToggle_ButtonNGUI.ClickCallback = () =>
        {
            // Flips the static autoAttack flag. The attacks themselves are fired by
            // UpdateAutoAttackAndBlock, not by this popup.
            ToggleAutoAttack();
            return;
        };

        this.AutoAttackZero_ButtonNGUI.ClickCallback = () =>
        {
            AlterAutoAttack(0.0f);
            return;
        };

        this.AutoAttackPlusPoint1_ButtonNGUI.ClickCallback = () =>
        {
            // -0.1 shortens the interval, for example from 0.5 to 0.4, so attacks come more often.
            AlterAutoAttack(-0.1f);
            return;
        };

        this.AutoAttackPlus1_ButtonNGUI.ClickCallback = () =>
        {
            // -1 from the default 0.5 gives -0.5. The accumulated time is never below 0, so
            // UpdateAutoAttackAndBlock then attacks on every call.
            AlterAutoAttack(-1f);
            return;
        };

        this.AutoBlockPlus1_ButtonNGUI.ClickCallback = () =>
        {
            // The block buttons mirror the attack ones: a negative amount shortens blockTime. This
            // -1 takes the default 1.5 down to 0.5.
            AlterAutoBlock(-1f);
            return;
        };

        this.AutoBlockPlusPoint1_ButtonNGUI.ClickCallback = () =>
        {
            AlterAutoBlock(-0.1f);
            return;
        };

        this.AutoBlockZero_ButtonNGUI.ClickCallback = () =>
        {
            AlterAutoBlock(0.0f);
            return;
        };

        this.AutoBlockToggle_ButtonNGUI.ClickCallback = () =>
        {
            ToggleAutoBlock();
            return;
        };

        this.AutoBlockMinusPoint1_ButtonNGUI.ClickCallback = () =>
        {
            // +0.1 lengthens blockTime, for example from 1.5 to 1.6.
            AlterAutoBlock(0.1f);
            return;
        };

        this.LegendLevelMinus1_ButtonNGUI.ClickCallback = () =>
        {
            PlayerLegendLevel(-1);
            return;
        };

        this.LegendLevelMax_ButtonNGUI.ClickCallback = () =>
        {
            // PlayerLegendLevel adds 999 rather than setting a cap, so every press adds another
            // 999.
            PlayerLegendLevel(999);
            return;
        };

        this.LegendLevelZero_ButtonNGUI.ClickCallback = () =>
        {
            PlayerLegendLevel(0);
            return;
        };

        this.LegendLevelPlus1_ButtonNGUI.ClickCallback = () =>
        {
            PlayerLegendLevel(1);
            return;
        };

        this.LegendLevelPlus10_ButtonNGUI.ClickCallback = () =>
        {
            PlayerLegendLevel(10);
            return;
        };

        this.PerkPointsPlus10_ButtonNGUI.ClickCallback = () =>
        {
            CurrencyAlter(E.Currency.Perks, 10);
            return;
        };

        this.PerkPointsPlus1_ButtonNGUI.ClickCallback = () =>
        {
            CurrencyAlter(E.Currency.Perks, 1);
            return;
        };

        this.PerkPointsZero_ButtonNGUI.ClickCallback = () =>
        {
            CurrencyAlter(E.Currency.Perks, 0);
            return;
        };

        this.PerkPointsMax_ButtonNGUI.ClickCallback = () =>
        {
            // For perks, -999 is the sentinel that writes 999999 directly. The minus-one button's
            // -1 is not a perk sentinel and goes to IncreaseCurrency unchanged.
            CurrencyAlter(E.Currency.Perks, -999);
            return;
        };

        this.PerkPointsMinus1_ButtonNGUI.ClickCallback = () =>
        {
            CurrencyAlter(E.Currency.Perks, -1);
            return;
        };

        this.SkillPointsMinus1_ButtonNGUI.ClickCallback = () =>
        {
            SkillPoints(-1);
            return;
        };

        this.SkillPointsMax_ButtonNGUI.ClickCallback = () =>
        {
            // SkillPoints treats -999 as "set to 9999". Its -1 and +1 are added directly to
            // skillPoints.
            SkillPoints(-999);
            return;
        };

        this.SkillPointsZero_ButtonNGUI.ClickCallback = () =>
        {
            SkillPoints(0);
            return;
        };

        this.SkillPointsPlus1_ButtonNGUI.ClickCallback = () =>
        {
            SkillPoints(1);
            return;
        };

        this.SkillPointsPlus10_ButtonNGUI.ClickCallback = () =>
        {
            SkillPoints(10);
            return;
        };

        this.ChallengeTicketsPlus10_ButtonNGUI.ClickCallback = () =>
        {
            CurrencyAlter(E.Currency.Tickets, 10);
            return;
        };

        this.ChallengeTicketsPlus1_ButtonNGUI.ClickCallback = () =>
        {
            CurrencyAlter(E.Currency.Tickets, 1);
            return;
        };

        this.ChallengeTicketsZero_ButtonNGUI.ClickCallback = () =>
        {
            CurrencyAlter(E.Currency.Tickets, 0);
            return;
        };

        this.ChallengeTicketsMax_ButtonNGUI.ClickCallback = () =>
        {
            // The Tickets case has no "max" sentinel, so 999999 is passed to IncreaseCurrency as
            // an ordinary amount on every press.
            CurrencyAlter(E.Currency.Tickets, 999999);
            return;
        };

        this.ChallengeTicketsMinus1_ButtonNGUI.ClickCallback = () =>
        {
            // -1 for tickets is not a sentinel either. It is passed to IncreaseCurrency as -1.
            CurrencyAlter(E.Currency.Tickets, -1);
            return;
        };

        this.TotalDistanceMinus100_ButtonNGUI.ClickCallback = () =>
        {
            // StatAlter adds the amount to the player's overall stat array at the enum's index, so
            // -100 can take a stat below zero.
            StatAlter(E.StatsOverall.TotalDistance, -100);
            return;
        };

        this.TotalDistanceMax_ButtonNGUI.ClickCallback = () =>
        {
            // The max buttons for stats add a large number instead of setting one, so repeated
            // presses keep growing the total.
            StatAlter(E.StatsOverall.TotalDistance, 9999999);
            return;
        };

        this.TotalDistanceZero_ButtonNGUI.ClickCallback = () =>
        {
            StatAlter(E.StatsOverall.TotalDistance, 0);
            return;
        };

        this.TotalDistancePlus100_ButtonNGUI.ClickCallback = () =>
        {
            StatAlter(E.StatsOverall.TotalDistance, 100);
            return;
        };

        this.TotalDistancePlus1k_ButtonNGUI.ClickCallback = () =>
        {
            StatAlter(E.StatsOverall.TotalDistance, 1000);
            return;
        };

        this.TotalTimePlus1k_ButtonNGUI.ClickCallback = () =>
        {
            StatAlter(E.StatsOverall.TotalDashTime, 1000);
            return;
        };

        this.TotalTimePlus100_ButtonNGUI.ClickCallback = () =>
        {
            StatAlter(E.StatsOverall.TotalDashTime, 100);
            return;
        };

        this.TotalTimeZero_ButtonNGUI.ClickCallback = () =>
        {
            StatAlter(E.StatsOverall.TotalDashTime, 0);
            return;
        };

        this.TotalTimeMax_ButtonNGUI.ClickCallback = () =>
        {
            StatAlter(E.StatsOverall.TotalDashTime, 999999);
            return;
        };

        this.TotalTimeMinus100_ButtonNGUI.ClickCallback = () =>
        {
            StatAlter(E.StatsOverall.TotalDashTime, -100);
            return;
        };

        this.TotalKillsMinus100_ButtonNGUI.ClickCallback = () =>
        {
            StatAlter(E.StatsOverall.MonsterKills, -100);
            return;
        };

        this.TotalKillsMax_ButtonNGUI.ClickCallback = () =>
        {
            StatAlter(E.StatsOverall.MonsterKills, 99999999);
            return;
        };

        this.TotalKillsZero_ButtonNGUI.ClickCallback = () =>
        {
            StatAlter(E.StatsOverall.MonsterKills, 0);
            return;
        };

        this.TotalKillsPlus100_ButtonNGUI.ClickCallback = () =>
        {
            StatAlter(E.StatsOverall.MonsterKills, 100);
            return;
        };

        this.TotalKillsPlus1k_ButtonNGUI.ClickCallback = () =>
        {
            StatAlter(E.StatsOverall.MonsterKills, 1000);
            return;
        };

        this.SavePlayerData_ButtonNGUI.ClickCallback = () =>
        {
            SaveDataManager.SavePlayerData(false);
            return;
        };

        this.SavePlayerDataPlusCloud_ButtonNGUI.ClickCallback = () =>
        {
            // This is the same save call as above, but with true instead of false.
            SaveDataManager.SavePlayerData(true);
            return;
        };

        this.LoadPlayerDataCloud_ButtonNGUI.ClickCallback = () =>
        {
            SaveDataManager.InitialSync_Begin();
            return;
        };

        this.QuestProgressPlus100_ButtonNGUI.ClickCallback = () =>
        {
            QuestAlter(100);
            return;
        };

        this.QuestProgressPlus1_ButtonNGUI.ClickCallback = () =>
        {
            QuestAlter(1);
            return;
        };

        this.QuestProgressZero_ButtonNGUI.ClickCallback = () =>
        {
            QuestAlter(0);
            return;
        };

        this.QuestProgressMax_ButtonNGUI.ClickCallback = () =>
        {
            // QuestAlter passes 999999 to CrusadeManager.UpdateProgress for each crusade's type.
            // How far that moves progress is decided there.
            QuestAlter(999999);
            return;
        };

        this.QuestProgressMinus1_ButtonNGUI.ClickCallback = () =>
        {
            QuestAlter(-1);
            return;
        };

        this.GenerateNewQuests_ButtonNGUI.ClickCallback = () =>
        {
            // Replaces the player's crusade list with a new List built from the generator's
            // result. It passes Time.time truncated to whole seconds, so two presses in the same
            // second pass the same value.
            Game.PlayerM.CurPlayer.crusades = CrusadeManager.GenerateDailyCrusades(Game.PlayerM.CurPlayer, (int)Time.time).ToList<CrusadeDef>();
            return;
        };

        this.GenRandRune_ButtonNGUI.ClickCallback = () =>
        {
            RuneManager.AddRuneToPlayerInventory(RuneRarity.Any);
            return;
        };

        this.GenRandRunePlus10_ButtonNGUI.ClickCallback = () =>
        {
            // Each call adds one rune, so the loop adds ten runes, each generated separately with
            // RuneRarity.Any.
            for (int i = 0; i < 10; i++) RuneManager.AddRuneToPlayerInventory(RuneRarity.Any);
            return;
        };

        this.GenRandRunePlus100_ButtonNGUI.ClickCallback = () =>
        {
            for (int i = 0; i < 100; i++) RuneManager.AddRuneToPlayerInventory(RuneRarity.Any);
            return;
        };

        this.GenCommonRunePlus100_ButtonNGUI.ClickCallback = () =>
        {
            for (int i = 0; i < 100; i++) RuneManager.AddRuneToPlayerInventory(RuneRarity.Common);
            return;
        };

        this.GenCommonRunePlus10_ButtonNGUI.ClickCallback = () =>
        {
            for (int i = 0; i < 10; i++) RuneManager.AddRuneToPlayerInventory(RuneRarity.Common);
            return;
        };

        this.GenCommonRune_ButtonNGUI.ClickCallback = () =>
        {
            RuneManager.AddRuneToPlayerInventory(RuneRarity.Common);
            return;
        };

        this.GenEpicRune_ButtonNGUI.ClickCallback = () =>
        {
            RuneManager.AddRuneToPlayerInventory(RuneRarity.Epic);
            return;
        };

        this.GenEpicRuneRunePlus10_ButtonNGUI.ClickCallback = () =>
        {
            for (int i = 0; i < 10; i++) RuneManager.AddRuneToPlayerInventory(RuneRarity.Epic);
            return;
        };

        this.GenEpicRunePlus100_ButtonNGUI.ClickCallback = () =>
        {
            for (int i = 0; i < 100; i++) RuneManager.AddRuneToPlayerInventory(RuneRarity.Epic);
            return;
        };

		this.ShowAdUnity_ButtonNGUI.ClickCallback = () =>
		{
			// The video-ad buttons differ only in the network enum they pass. The other three
			// arguments are the same on all of them.
			Game.Ads.ShowVideoAd(true, null, true, E.AdNetworks.Unity);
			return;
		};

		this.ShowAdChartboost_ButtonNGUI.ClickCallback = () =>
		{
			Game.Ads.ShowVideoAd(true, null, true, E.AdNetworks.Chartboost);
			return;
		};

		this.ShowAdAdMob_ButtonNGUI.ClickCallback = () =>
		{
			Game.Ads.ShowVideoAd(true, null, true, E.AdNetworks.Admob);
			return;
		};

		this.ShowAdAppLovin_ButtonNGUI.ClickCallback = () =>
		{
			Game.Ads.ShowVideoAd(true, null, true, E.AdNetworks.AppLovin);
			return;
		};

		this.ShowAdAppLovinInter_ButtonNGUI.ClickCallback = () =>
		{
			// The interstitial buttons likewise differ only in the network they pass.
			Game.Ads.ShowInterstitial(true, E.AdNetworks.AppLovin);
			return;
		};

		this.ShowAdAdMobInter_ButtonNGUI.ClickCallback = () =>
		{
			Game.Ads.ShowInterstitial(true, E.AdNetworks.Admob);
			return;
		};

		this.ShowAdChartboostInter_ButtonNGUI.ClickCallback = () =>
		{
			Game.Ads.ShowInterstitial(true, E.AdNetworks.Chartboost);
			return;
		};

		this.ShowAdUnityInter_ButtonNGUI.ClickCallback = () =>
		{
			Game.Ads.ShowInterstitial(true, E.AdNetworks.Unity);
			return;
		};

		this.GetChests_ButtonNGUI.ClickCallback = () =>
		{
			// Adds one chest of each of the three tiers to the current player's use-item
			// inventory.
			UseItemInventory useItemInventory = Game.CurPlayer.useItemInventory;
			useItemInventory.AddItem(UseableItemType.LootChestTier1);
			useItemInventory.AddItem(UseableItemType.LootChestTier2);
			useItemInventory.AddItem(UseableItemType.LootChestTier3);
			return;
		};

		this.GetSacks_ButtonNGUI.ClickCallback = () =>
		{
			UseItemInventory useItemInventory = Game.CurPlayer.useItemInventory;
			useItemInventory.AddItem(UseableItemType.LootSackTier1);
			useItemInventory.AddItem(UseableItemType.LootSackTier2);
			useItemInventory.AddItem(UseableItemType.LootSackTier3);
			useItemInventory.AddItem(UseableItemType.LootSackTier4);
			return;
		};

		this.GetBoosts_ButtonNGUI.ClickCallback = () =>
		{
			// Tries each UseableItemType value from 0 to 14 and keeps only those whose enum name
			// contains TimedBuff.
			for (int i = 0; i < 15; i++)
			{
				UseableItemType useableItemType = (UseableItemType)i;
				// A value with no named enum member turns into its digits as a string, so it never
				// matches and is skipped.
				if (useableItemType.ToString().Contains("TimedBuff"))
				{
					Game.CurPlayer.useItemInventory.AddItem(useableItemType);
				}
			}
			return;
		};

		this.ShowNotification_ButtonNGUI.ClickCallback = () =>
		{
			// Schedules a local Android notification through the plugin, with fixed text and icon
			// resource names.
			TinyPlugin.Android_Notif_Schedule(1, 4f, "Hey There!", "This is from dq, ya foo!", "notify_icon_small", "notify_icon_big");
			return;
		};

		// player is set only in the debug path. Every helper below reads it, and they are
		// reachable only through the callbacks bound above.
		this.player = Game.PlayerM.CurPlayer;
		// Pauses the game clock while the panel is open. Speed changes made by the buttons still
		// go to timeMultiplier.
		Game.Clock.isPaused = true;
		base.Awake();
    }

    //---------------------------------------------------------------------------------------
    public override void Start()
    {
        // base.Start runs before the tab is restored, so the base popup is set up before any tab
        // content is shown or hidden.
        base.Start();
        // curTab is static, so a newly opened popup shows whichever tab was selected last, or tab
        // 0 the first time.
        this.TabClick(curTab);

        // Destroy takes effect at the end of the frame, so this popup's Start has already run
        // TabClick on the non-debug path too.
        if (!GameDetails.isDebug)
            GameObject.Destroy(gameObject);
    }
    #endregion

    #region " Logic "
    //---------------------------------------------------------------------------------------
    private void TabClick(int i)
    {
	    // All four panels are hidden and all four tab buttons greyed first. The chosen one is then
	    // re-enabled, so exactly one is visible for any index from 0 to 3.
	    this.tabContents0.gameObject.SetActive(false);
	    this.tabContents1.gameObject.SetActive(false);
	    this.tabContents2.gameObject.SetActive(false);
	    this.tabContents3.gameObject.SetActive(false);
        this.Tab_0_ButtonNGUI.sprite.color = Color.grey;
        this.Tab_1_ButtonNGUI.sprite.color = Color.grey;
        this.Tab_2_ButtonNGUI.sprite.color = Color.grey;
        this.Tab_3_ButtonNGUI.sprite.color = Color.grey;

		// The index is stored even when it is outside 0 to 3. The default branch then leaves every
		// panel hidden and every tab grey, and that index is reopened next time.
		curTab = i;
		switch(curTab)
		{
		    case 0:
			    this.tabContents0.gameObject.SetActive(true);
			    this.Tab_0_ButtonNGUI.sprite.color = Color.white;
                break;

			case 1:
			    this.tabContents1.gameObject.SetActive(true);
			    this.Tab_1_ButtonNGUI.sprite.color = Color.white;
                break;

			case 2:
			    this.tabContents2.gameObject.SetActive(true);
			    this.Tab_2_ButtonNGUI.sprite.color = Color.white;
                break;

			case 3:
			    this.tabContents3.gameObject.SetActive(true);
			    this.Tab_3_ButtonNGUI.sprite.color = Color.white;
                break;
			default:
			break;
		}

        // The toggle colours are refreshed from the static flags here because a newly created
        // popup's sprites do not reflect settings left by an earlier instance.
        if (AutoAttackToggle_ButtonNGUI.sprite != null)
        {
            AutoAttackToggle_ButtonNGUI.sprite.color = (autoAttack) ? Color.green : Color.grey;
        }

        if (AutoBlockToggle_ButtonNGUI.sprite != null)
        {
            AutoBlockToggle_ButtonNGUI.sprite.color = (autoBlock) ? Color.green : Color.grey;
        }
	}

    private void UseItemQuantity(int amount)
    {
        // -1 sets every owned use-item count to 9999. 0 clears every count. Any other amount is
        // added to each count.
        if (amount == -1)
        {
            for (int i = 0; i < player.ownedUseItems.Count; i++)
            {
                player.ownedUseItems[i] = 9999;
            }
        }
        else if (amount == 0)
        {
            for (int i = 0; i < player.ownedUseItems.Count; i++)
            {
                player.ownedUseItems[i] = 0;
            }
        }
        else
            for (int i = 0; i < player.ownedUseItems.Count; i++)
            {
                // No clamp is applied, so counts can go below zero.
                player.ownedUseItems[i] += amount;
            }
    }

    /// <summary>
    /// -1 sets each owned spell count to 10, 0 clears them, and other values are added unclamped.
    /// </summary>
    private void SpellQuantity(int amount)
    {
        if (amount == -1)
        {
            for (int i = 0; i < player.ownedSpells.Count; i++)
            {
                player.ownedSpells[i] = 10;
            }
        }
        else if (amount == 0)
        {
            for (int i = 0; i < player.ownedSpells.Count; i++)
            {
                player.ownedSpells[i] = 0;
            }
        }
        else
            for (int i = 0; i < player.ownedSpells.Count; i++)
            {
				player.ownedSpells[i] += amount;
            }
    }

    /// <summary>
    /// -999 sets each skill to its maximum points, looking up the definition by list index, so skill
    /// ids must match positions in ownedSkills. 0 clears, and other values are added unclamped.
    /// </summary>
    private void SkillsQuantity(int amount)
    {
        if (amount == -999)
        {
            for (int i = 0; i < player.ownedSkills.Count; i++)
            {
                // Skills are looked up by loop index, so the skill with id i is assumed to be
                // entry i of ownedSkills.
                SkillDef skillDef = Game.SkillM.GetSkillById(i);
                // The stored value comes from the skill definition's own maximum, so different
                // skills can end at different values.
                player.ownedSkills[i] = skillDef.GetPropsMaxPoints();
            }
        }
        else if (amount == 0)
        {
            for (int i = 0; i < player.ownedSkills.Count; i++)
            {
                player.ownedSkills[i] = 0;
            }
        }
        else
            for (int i = 0; i < player.ownedSkills.Count; i++)
            {
				player.ownedSkills[i] += amount;
            }
    }

    /// <summary>
    /// 5 sets every pet level to 5 and 0 clears them. Any other value, including -1, is added to
    /// each level unclamped.
    /// </summary>
    private void Pets(int amount)
    {
        if (amount == 5)
        {
            for (int i = 0; i < player.PetInfo.petLevels.Count; i++)
            {
				player.PetInfo.petLevels[i] = 5;
            }
        }
        else if (amount == 0)
        {
            for (int i = 0; i < player.PetInfo.petLevels.Count; i++)
            {
				player.PetInfo.petLevels[i] = 0;
            }
        }
        else
            for (int i = 0; i < player.PetInfo.petLevels.Count; i++)
            {
				player.PetInfo.petLevels[i] += amount;
            }
    }

    private void PlayerLvl(int amount)
    {
        // Reset goes to level 1 and skips the clamp below.
        if (amount == 0)
        {
            player.level = 1;
        }
        else
        {
            player.level += amount;
            // Clamping after the add keeps level in the range 0 to 200, whatever the sign or size
            // of the amount.
            player.level = Mathf.Clamp(player.level, 0, 200);
        }
    }

    private void AchieveQuantity(int amount)
    {
        // Progress is a list of floats indexed by achievement id, not by the definition's position
        // in the achievements array.
        AchievementDef[] achievements = Game.AchievementM.achievementData.achievementData;
        List<float> playerAchProgress = Game.PlayerM.CurPlayer.achievementProgress;

        if (amount == -999)
        {
            for (int i = 0; i < achievements.Length; i++)
            {
            // Each achievement's id must be a valid index into the progress list, or the write
            // throws ArgumentOutOfRangeException.
            playerAchProgress[achievements[i].id] = (achievements[i].GetGoalQuantity() - 1);
            }
        }
        else if (amount == 0)
        {
            for (int i = 0; i < achievements.Length; i++)
            {
            playerAchProgress[achievements[i].id] = 0;
            }
        }
        else
            for (int i = 0; i < achievements.Length; i++)
            {
            playerAchProgress[achievements[i].id] += amount;
            // Progress is clamped to the range 0 to the goal after each add. With a goal of 50,
            // progress of 49 plus 1 gives 50, and a further plus 1 stays at 50. Progress of 0
            // minus 1 stays at 0.
            playerAchProgress[achievements[i].id] = Mathf.Clamp(playerAchProgress[achievements[i].id], 0f, (float)achievements[i].GetGoalQuantity());
            }
    }

    private void UnlockGear(bool unlock)
    {
        // Sets every ownership flag to the given value. The list's own count decides how many gear
        // entries change.
        for (int i = 0; i < player.ownedGear.Count; i++)
        {
            player.ownedGear[i] = unlock;
        }
    }

    private void LegendaryGear(int amount)
    {
        if (amount == 10)
        {
            // The loop runs over ownedGear's count, but legendaryGearLevels is indexed with the
            // same i, so both lists must be at least that long.
            for (int i = 0; i < player.ownedGear.Count; i++)
            {
                // Gear definitions are fetched by loop index, so gear ids are assumed to match
                // positions in ownedGear.
                GearDef gearDef = Game.GearM.GetGearByID(i);
                // Only gear whose definition has a non-zero legendary level count gets a legendary
                // level written.
                if (gearDef.legendaryLevelCount != 0)
                {
                    player.legendaryGearLevels[i] = 10;
                }
            }
        }
        else if (amount == 0)
        {
            for (int i = 0; i < player.ownedGear.Count; i++)
            {
                GearDef gearDef = Game.GearM.GetGearByID(i);
                if (gearDef.legendaryLevelCount != 0)
                {
                    // The reset puts legendary levels at 1, not 0.
                    player.legendaryGearLevels[i] = 1;
                }
                // Ownership is cleared for every gear, including gear that has no legendary
                // levels.
                player.ownedGear[i] = false;
            }
        }
        else
            for (int i = 0; i < player.ownedGear.Count; i++)
            {
                GearDef gearDef = Game.GearM.GetGearByID(i);
                if (gearDef.legendaryLevelCount != 0)
                {
                    // Any amount other than 0 or 10 is added unclamped, so -1 from level 1 gives
                    // 0.
                    player.legendaryGearLevels[i] += amount;
                }
                // Both +1 and -1 mark every gear as owned, whichever way the legendary level
                // moved.
                player.ownedGear[i] = true;
            }
    }

    private void CurrencyAlter(E.Currency currency, int amount)
    {
        // Each currency has its own sentinels: Gold, Epic and Orbs use -1 for "max", Perks uses
        // -999, and Tickets has none. A currency with no case here is ignored.
        switch(currency)
        {
            case E.Currency.Gold:
                if (amount == -1)
                {
                    player.currentGold = 99999999;
                }
                else if (amount == 0)
                {
                    player.currentGold = 0;
                }
                else
                    Game.PlayerM.IncreaseCurrency(E.Currency.Gold, amount);
                break;

            case E.Currency.Epic:
                if (amount == -1)
                {
                    player.currencyEpicCoins = 99999999;
                }
                else if (amount == 0)
                {
                    player.currencyEpicCoins = 0;
                }
                else
                    Game.PlayerM.IncreaseCurrency(E.Currency.Epic, amount);
                break;

            case E.Currency.Tickets:
                if (amount == 0)
                {
                    player.currencyChallengeTickets = 0;
                }
                else
                    Game.PlayerM.IncreaseCurrency(E.Currency.Tickets, amount);
                break;

            // The Orbs case writes PetInfo.petOrbs. CurrencySm and CurrencyLg below change orbs
            // through PetInfo.PetOrbs instead.
            case E.Currency.Orbs:
                if (amount == -1)
                {
                    player.PetInfo.petOrbs = 99999999;
                }
                else if (amount == 0)
                {
                    player.PetInfo.petOrbs = 0;
                }
                else
                    Game.PlayerM.IncreaseCurrency(E.Currency.Orbs, amount);
                break;

            case E.Currency.Perks:
                if (amount == -999)
                {
                    player.LegendInfo.perkPoints = 999999;
                }
                else if (amount == 0)
                {
                    player.LegendInfo.perkPoints = 0;
                }
                else
                    Game.PlayerM.IncreaseCurrency(E.Currency.Perks, amount);
                break;
        }
    }

    private void SkillPoints(int amount)
    {
        // -999 sets 9999 and 0 clears. Any other amount is added with no clamp.
        if (amount == -999)
            player.skillPoints = 9999;
        else if (amount == 0)
            player.skillPoints = 0;
        else
            player.skillPoints += amount;
    }

    private void StatAlter(E.StatsOverall stat, int amount)
    {
        // The stat enum is cast to int to index statsOverall, so the enum's order must match the
        // array's layout.
        float statAmt = player.statsOverall[(int)stat];

        if (amount == 0)
        {
            statAmt = 0;
        }
        else
        {
            // The amount is added unclamped, so 50 minus 100 leaves -50.
            statAmt += amount;
        }

        // The value is read into a local, changed, and written back to the same index.
        player.statsOverall[(int)stat] = statAmt;
    }

    private void PlayerLegendLevel(int amount)
    {
        if (amount == 0)
        {
            // Reset goes to 0, not 1 as in PlayerLvl.
            player.LegendInfo.legendLevel = 0;
        }
        else
        {
            // No clamp is applied, so -1 from 0 gives -1.
            player.LegendInfo.legendLevel += amount;
        }
    }

    /// <summary>
    /// 0 resets each crusade's progress. Other amounts are forwarded by crusade type, so a type held
    /// by two crusades receives the amount twice.
    /// </summary>
    private void QuestAlter(int amount)
    {
        // Reads the crusade list fresh on each call, so it sees the list that GenerateNewQuests
        // put in place.
        List<CrusadeDef> crusadeDefs = Game.PlayerM.CurPlayer.crusades;
        int count = crusadeDefs.Count;

        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                CrusadeDef crusade = crusadeDefs[i];
                // Reset writes progress on each crusade in the list. Other amounts go through
                // CrusadeManager.UpdateProgress keyed by type rather than by crusade.
                if (amount == 0)
                    crusade.progress = 0;
                else
                    CrusadeManager.UpdateProgress(crusade.type, amount);
            }
        }
    }

    private void DailyDungeonDistAlter(int amount)
    {
        if (amount == 0)
        {
            // Reset sets the accumulated distance of whatever dungeon info Game.CurDungeonInfo
            // currently returns.
            Game.CurDungeonInfo.AccumulatedDistance = 0.0f;
        }
        else
        {
            Game.CurDungeonInfo.AccumulatedDistance += amount;
        }
    }

    private void LevelDistanceAlter(int amount)
    {
        // 0 resets and -1 jumps to the current level's totalDistance. Every other amount,
        // including -100, is added.
        if (amount == 0)
            Game.LevelM.curLevelDistance = 0.0f;
        else if (amount == -1)
            Game.LevelM.curLevelDistance = Game.LevelM.curLevelDef.totalDistance;
        else
            Game.LevelM.curLevelDistance += amount;
    }

    private void GameSpeedAlter(float amount)
    {
        // The exact float comparisons only work because the callers pass the literals 0.0f and
        // -999f unchanged.
        if (amount == 0)
            Game.Clock.timeMultiplier = 0.0f;
        else if (amount == -999)
            Game.Clock.timeMultiplier = 6.0f;
        else
            Game.Clock.timeMultiplier += amount;
    }

    private void AlterAutoAttack(float amount)
    {
        // attackTime is the interval checked in UpdateAutoAttackAndBlock. 0 makes that check pass
        // on every call.
        if (amount == 0)
            attackTime = 0f;
        else
            attackTime += amount;
    }

    private void AlterAutoBlock(float amount)
    {
        // The same rule applies to blockTime: 0 or less means a block on every update call.
        if (amount == 0)
            blockTime = 0f;
        else
            blockTime += amount;
    }

    private void ToggleAutoAttack()
    {
        // Flips the static flag and recolours the toggle at once: green when on, grey when off.
        autoAttack = !autoAttack;
        AutoAttackToggle_ButtonNGUI.sprite.color = (autoAttack) ? Color.green : Color.grey;
    }

    private void ToggleAutoBlock()
    {
        // Same as the attack toggle, but for blocking.
        autoBlock = !autoBlock;
        AutoBlockToggle_ButtonNGUI.sprite.color = (autoBlock) ? Color.green : Color.grey;
    }

    /// <summary>
    /// Public and static, so it runs with or without an open popup. It uses only the static fields,
    /// which means a setting switched on here keeps acting after the panel closes.
    /// </summary>
    public static void UpdateAutoAttackAndBlock()
    {
        // Does nothing until the player manager and its controller both exist. The timers do not
        // advance during that time.
        if (Game.PlayerM != null && Game.PlayerM.Controller != null)
        {
            if (autoAttack)
            {
                // Uses unscaled delta time, so the interval is counted in real seconds, whatever
                // the game's time scale or clock multiplier.
                curAttackTime += Time.unscaledDeltaTime;
                // With attackTime 0.5 and frames of 0.2 seconds, the total goes 0.2, 0.4, 0.6, and
                // the attack fires on the third frame.
                if (curAttackTime >= attackTime)
                {
                    // The timer is reset to 0, not reduced by the interval. In the example above
                    // the extra 0.1 is dropped, so the real spacing is rounded up to whole frames.
                    curAttackTime = 0f;
                    Game.PlayerM.Controller.ArenaAttack();
                }
            }
            if (autoBlock)
            {
                curBlockTime += Time.unscaledDeltaTime;
                // Blocks use the same accumulate-compare-reset pattern with blockTime, on a
                // separate timer from attacks.
                if (curBlockTime >= blockTime)
                {
                    curBlockTime = 0f;
                    Game.PlayerM.Controller.ArenaBlock();
                }
            }
        }
    }

    private void SpecialUnlocks()
    {
        // Sets every entry of the player's special unlock list to 1, however many entries it has.
        for(int i = 0; i < Game.PlayerM.CurPlayer.specialUnlocks.Count; i++)
        {
            Game.PlayerM.CurPlayer.specialUnlocks[i] = 1;
        }
    }

    private void CurrencySm()
    {
        // Gold, Epic and Tickets go through IncreaseCurrency. Orbs are raised through the PetOrbs
        // property directly.
        Game.PlayerM.IncreaseCurrency(E.Currency.Gold, 5000);
        Game.PlayerM.IncreaseCurrency(E.Currency.Epic, 500);
        Game.PlayerM.IncreaseCurrency(E.Currency.Tickets, 100);
        Game.PlayerM.CurPlayer.PetInfo.PetOrbs += 100;
    }

    private void CurrencyLg()
    {
        // Same four currencies as CurrencySm, with larger fixed amounts.
        Game.PlayerM.IncreaseCurrency(E.Currency.Gold, 5000000);
        Game.PlayerM.IncreaseCurrency(E.Currency.Epic, 50000);
        Game.PlayerM.IncreaseCurrency(E.Currency.Tickets, 1000);
        Game.PlayerM.CurPlayer.PetInfo.PetOrbs += 1000;
    }

    private void CurrencySub()
    {
        // Gold, Epic and Tickets are reduced through DecreaseCurrency. How those handle going
        // below zero is decided there.
        Game.PlayerM.DecreaseCurrency(E.Currency.Gold, 5000000);
        Game.PlayerM.DecreaseCurrency(E.Currency.Epic, 50000);
        Game.PlayerM.DecreaseCurrency(E.Currency.Tickets, 1000);
        // Orbs are floored at 0 here, so 600 orbs minus 1000 gives 0, not -400.
        Game.PlayerM.CurPlayer.PetInfo.PetOrbs = Mathf.Max(0, Game.PlayerM.CurPlayer.PetInfo.PetOrbs - 1000);
    }
    #endregion
	#region " Our NGUI variables "
    // These are filled from the components dictionary in Awake and are not serialized.
	
	[NonSerialized]
	public ButtonNGUI Tab_0_ButtonNGUI;
	
	/// <summary>
	/// Public so other code can reach them, but NonSerialized, so Unity neither saves them nor
	/// shows them in the Inspector. Awake fills them again for every popup instance.
	/// </summary>
	[NonSerialized]
	public ButtonNGUI Tab_1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI Tab_2_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI Tab_3_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI MaxAllItems_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI UseItemsPlus5_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI UseItemsMinus5_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI UseItemsZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI MaxAllSpells_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI SpellsZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI SpellsMinus5_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI SpellsPlus5_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI MaxAllSkills_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI SkillsPlus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI SkillsMinus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI SkillsZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI UnlockAllGear_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ReLockAllGear_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI PetsPlus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI PetsMinus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI PetsZeroOut_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI UnlockAllPets_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI AchievementsOneLessMax_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI AchieveZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI AchieveMinus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI AchievePlus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI LegendaryGearPlus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI LegendaryGearMinus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI LegendaryGearZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI GetAllLegendaryGear_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI MaxOutPlayerLevel_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI PlayerLevelToOne_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI PlayerLevelMinusOne_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI PlayerLevelPlusOne_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI PlayerLevelPlusTen_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI GoldPlus100K_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI GoldPlusOneK_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI GoldZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI GoldMax_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI EpicMax_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI EpicZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI EpicPlusOneK_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI EpicPlus100K_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI GameSpeedPlus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI GameSpeedPlusPoint1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI GameSpeedMinusPoint1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI GameSpeedZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI GameSpeedMax_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI LevelDistanceMinus100_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI LevelDistanceMax_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI LevelDistZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI LevelDistPlus10_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI LevelDistPlus100_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI DailyDungDistPlus1k_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI DailyDungDistPlus100_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI DailyDungDistZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI DailyDungDistMax_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI DailyDungDistMinus1k_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ShowRevivePopup_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ShowAdUnity_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ShowAdChartboost_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ShowAdAdMob_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ShowAdAppLovin_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ShowAdAppLovinInter_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ShowAdAdMobInter_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ShowAdChartboostInter_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ShowAdUnityInter_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ShowAlert_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ShowToast_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ShowNotification_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI AutoAttackMinusPoint1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI AutoAttackToggle_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI AutoAttackZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI AutoAttackPlusPoint1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI AutoAttackPlus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI AutoBlockPlus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI AutoBlockPlusPoint1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI AutoBlockZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI AutoBlockToggle_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI AutoBlockMinusPoint1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI LegendLevelMinus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI LegendLevelMax_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI LegendLevelZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI LegendLevelPlus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI LegendLevelPlus10_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI PerkPointsPlus10_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI PerkPointsPlus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI PerkPointsZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI PerkPointsMax_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI PerkPointsMinus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI SkillPointsMinus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI SkillPointsMax_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI SkillPointsZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI SkillPointsPlus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI SkillPointsPlus10_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ChallengeTicketsPlus10_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ChallengeTicketsPlus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ChallengeTicketsZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ChallengeTicketsMax_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI ChallengeTicketsMinus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI TotalDistanceMinus100_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI TotalDistanceMax_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI TotalDistanceZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI TotalDistancePlus100_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI TotalDistancePlus1k_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI TotalTimePlus1k_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI TotalTimePlus100_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI TotalTimeZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI TotalTimeMax_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI TotalTimeMinus100_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI TotalKillsMinus100_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI TotalKillsMax_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI TotalKillsZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI TotalKillsPlus100_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI TotalKillsPlus1k_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI SavePlayerData_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI SavePlayerDataPlusCloud_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI LoadPlayerDataCloud_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI QuestProgressPlus100_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI QuestProgressPlus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI QuestProgressZero_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI QuestProgressMax_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI QuestProgressMinus1_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI GenerateNewQuests_ButtonNGUI;

	[NonSerialized]
	public ButtonNGUI GenRandRune_ButtonNGUI;

	[NonSerialized]
	public ButtonNGUI GenRandRunePlus10_ButtonNGUI;

	[NonSerialized]
	public ButtonNGUI GenRandRunePlus100_ButtonNGUI;

	[NonSerialized]
	public ButtonNGUI GenCommonRunePlus100_ButtonNGUI;

	[NonSerialized]
	public ButtonNGUI GenCommonRunePlus10_ButtonNGUI;

	[NonSerialized]
	public ButtonNGUI GenCommonRune_ButtonNGUI;

	[NonSerialized]
	public ButtonNGUI GenEpicRune_ButtonNGUI;

	[NonSerialized]
	public ButtonNGUI GenEpicRuneRunePlus10_ButtonNGUI;

	[NonSerialized]
	public ButtonNGUI GenEpicRunePlus100_ButtonNGUI;

	[NonSerialized]
	public ButtonNGUI GetChests_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI GetSacks_ButtonNGUI;
	
	[NonSerialized]
	public ButtonNGUI GetBoosts_ButtonNGUI;

	/// <summary>
	/// The one widget here that is not a ButtonNGUI. The lookup in Awake needs this exact component
	/// type.
	/// </summary>
	[NonSerialized]
	public ButtonOptionsOkay buttonOkay_ButtonOptionsOkay;
	
	
	// This is a generated reference to our panel.
	[NonSerialized]
	public UIPanel popupCheats_UIPanel;
    #endregion
	#region " Unmodified NGUI variables "
    /// <summary>
    /// These four are public and serialized, but Awake always overwrites them with the children
    /// found by name. Any value set in the Inspector is replaced at startup.
    /// </summary>
    public GameObject tabContents0;
	
	public GameObject tabContents1;
	
	public GameObject tabContents2;
	
	public GameObject tabContents3;
	#endregion
	
	// This is where our members are spelled out and instantiated in order to retain their values thru multiple instantiations of this class instance.
    public static int curTab = 0;
    /// <summary>
    /// Static, so turning auto-attack on survives closing the popup and keeps driving
    /// UpdateAutoAttackAndBlock.
    /// </summary>
    public static bool autoAttack = false;
    /// <summary>
    /// Real seconds gathered since the last automatic attack. It is reset to 0 each time an attack
    /// fires.
    /// </summary>
    public static float curAttackTime = 0f;
    /// <summary>
    /// Seconds between automatic attacks, 0.5 at first. The buttons move it in steps of 0.1 or 1
    /// with no bounds.
    /// </summary>
    public static float attackTime = 0.5f;
    public static bool autoBlock = false;
    /// <summary>
    /// Real seconds gathered since the last automatic block, kept apart from the attack timer.
    /// </summary>
    public static float curBlockTime = 0f;
    public static float curblockTime = 0f;
    /// <summary>
    /// Seconds between automatic blocks, 1.5 at first, changed by the block buttons with no bounds.
    /// </summary>
    public static float blockTime = 1.5f;
    //---------------------------------------------------------------------------------------
    public PlayerDef player;

	// These are our getters for getting references to our NGUI things by name in a dictionary.
    [NonSerialized]
    private Dictionary<string, Component> components; // Variable to store a reference to our dictionary of our objects.
}
