/*
 * Runs the daily login reward. Once the server has a valid time, it compares that time with the
 * stored last login, and after 22 hours it advances the streak and the five-prize cycle. It then
 * awards the cycle prize and any streak gold, saves, and shows a popup that marks the earlier
 * prizes claimed and the later ones locked.
 */
using UnityEngine;
using System;

public static class DailyLoginManager {

    static int kDayHours = 22;
    static int kBufferHours = 26;
    static int kTotalHours = 48;

    // Streak Prizes
    public const int kRewardCount = 5;
    public const int kGoldMax = 2500;
    public const int kGoldIncrement = 500;

    [Designer]
    static DailyRewardItemDef[] DailyRewardData = new DailyRewardItemDef[] {

        // 0
        new DailyRewardItemDef() {
        Id = 250,
        Name = "500 Gold",

        },
        // 1
        new DailyRewardItemDef() {
        Id = 251,
        Name = "3x Warrior's Drink",

       },
       // 2 
       new DailyRewardItemDef() {
       Id = 252,
       Name = "5x Throwing Axes",
       
       },
       // 3
       new DailyRewardItemDef() {
       Id = 253,
       Name = "Elixir",

       },
       // 4
       new DailyRewardItemDef() {
       Id = 254,
       Name = "Skill Point Potion",

       },

    };

    [Designer]
    public static string[] Messages = new string[] {
        "Thanks for playing! Here's a daily prize! Come back tomorrow for more!"
    };

    public static void CheckLoginStreak(PlayerDef Player, DateTime CurrentTimeUTC) {
        DailyLoginInfo LoginInfo = Player.LoginInfo;
        DateTime LastLogin;
        if(DateTime.TryParse(LoginInfo.LastLoginTime, out LastLogin) == false) {
            Debug.Log("[Daily login] Couldn't parse login time: " + LoginInfo.LastLoginTime);
           
            // An unparsable time is treated as 23 hours ago, which passes the 22-hour check, and
            // the streak of -1 becomes 0 after the increment, so this login pays the cycle prize
            // with no streak gold.
            LastLogin = CurrentTimeUTC - TimeSpan.FromHours(23);
            LoginInfo.LoginStreak = -1;
        }
        
        TimeSpan dtDiff = CurrentTimeUTC - LastLogin;
                
        // Logins less than 22 hours apart do nothing, and the stored time only changes inside this
        // branch.
        if(dtDiff.TotalHours >= kDayHours) {
            
            LoginInfo.LastLoginTime = CurrentTimeUTC.ToString();
            
            // Give credit only if less than 48 hours
            if(dtDiff.TotalHours > kTotalHours) {
                // After more than 48 hours the streak is set to -1, so the increment below
                // restarts it at 0.
                LoginInfo.LoginStreak = -1;
                Game.AchievementM.ResetProgress(AchievementType.DAILY_LOGIN);
            }

            // Achievement progress receives the streak value from before the increment.
            Game.AchievementM.UpdateProgress(AchievementType.DAILY_LOGIN, LoginInfo.LoginStreak);
            LoginInfo.LoginStreak++;


            int GoldBonus = GetStreakGoldBonus(LoginInfo.LoginStreak);
            // A cycle restarting at 0 with a streak of at least one adds 500 more gold, capped at
            // 2500. For example, streak 5 has a base of 500 and pays 1000.
            bool bFirstStreakPrize = ((LoginInfo.LoginCycle == 0) && (LoginInfo.LoginStreak > 0));

            if(bFirstStreakPrize) {
                GoldBonus = Mathf.Min( GoldBonus + kGoldIncrement, kGoldMax );
            }

            int LoginCycle = LoginInfo.LoginCycle;
            // The modulo keeps LoginCycle between 0 and 4, and the popup gets the index from
            // before the increment.
            DailyRewardItemDef dailyRewardItem = DailyRewardData[LoginCycle];
            LoginInfo.LoginCycle = (LoginCycle + 1) % kRewardCount;
            
            AwardPrize(dailyRewardItem.Id);
                        
            if( GoldBonus > 0 ) {
                Game.PlayerM.IncreaseCurrency(E.Currency.Gold, GoldBonus);
            }

            SaveDataManager.SavePlayerData(false);

            string message = Messages[0];
            ShowPopup(LoginInfo, LoginCycle, message);

        }

    }

    /// <summary>
    /// Returns false and pings the server for time while no valid server time exists, so the caller
    /// must check again later.
    /// </summary>
    public static bool LoginCheck(PlayerDef Player) {

        GameServerSettings settings = Game.Server.Settings;

        bool established = settings.EstablishedValidTime;
        if(established) {
            CheckLoginStreak(Player, settings.CurrentTimeUTC);
        } else {
            Game.Server.PingServerForTime();
        }

        return established;

    }

    public static void ShowPopup(DailyLoginInfo Info, int RewardedItemIndex, string message) {
        
        PopupDailyLogin popup = Game.PopupM.SetActivePopup(E.PopupList.DailyLogin).GetComponentInChildren<PopupDailyLogin>();
       
        int StreakGoldBonus = GetStreakGoldBonus(Info.LoginStreak);
        // The popup's maximum is the next 500 step, capped at 2500.
        int StreakGoldMax = Mathf.Min(StreakGoldBonus + kGoldIncrement, kGoldMax);

        string StreakTitle = "Streak Bonus";
        string open = "[" + GameDetails.UIColors[3] + "]";

        if( StreakGoldBonus > 0 ) {
            // This multiple is not capped, unlike the gold bonus. For example, streak 12 shows x2,
            // and streak 40 shows x8 while its gold stays at 2500.
            int StreakGoldMultiple = (Info.LoginStreak / kRewardCount);
            StreakTitle += " " + open + "x" + StreakGoldMultiple + "[-]";
        }
        
        popup.labelStreak.text = StreakTitle;

        popup.SetStreakText( RewardedItemIndex, kRewardCount, open );
        popup.UpdateProgress(StreakGoldBonus, StreakGoldMax, RewardedItemIndex);
        
        DailyRewardItemDef item = DailyRewardData[RewardedItemIndex];
        popup.SetUnlocked(item, RewardedItemIndex);
        
        for(int i = 0; i < RewardedItemIndex; i++) {
            popup.SetClaimed(i);
        }

        for(int i = RewardedItemIndex + 1; i < kRewardCount; i++) {
            popup.SetLocked(i);
        }

    }

    public static int GetStreakGoldBonus(int LoginStreak) {

        int GoldBonus;
        // For example, streak 12 gives 12/5 = 2, so 1000 gold. From streak 25 upward the multiple
        // stays at 5, giving 2500.
        int Multiple = Mathf.Min( (LoginStreak / kRewardCount), 5 );

        GoldBonus = Multiple * kGoldIncrement;

        return GoldBonus;
    }

    public static void AwardPrize(int prizeId) {
        Game.MapM.AwardPrize(prizeId, false);
    }

}
