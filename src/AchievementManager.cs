using UnityEngine;

/// <summary>
/// Counts the player's progress towards each achievement (PlayerDef.achievementProgress, by id).
/// An achievement unlocks when its progress reaches the goal: its banner shows once, it is
/// submitted to the platform and its reward is given. The reward types of AchievementData are
/// 0 gold, 1 use item (id, amount), 2 gear (id), 3 pet orbs, 4 Epic coins, 5 challenge tickets and
/// 6 a key item (id): the data gives type 2 the ids 0-19 once each, type 6 only id 18 (past the
/// three pets).
/// </summary>
public class AchievementManager
{
    public AchievementData achievementData = new AchievementData();

    /// <summary>
    /// Adds value to (or, with setValue, sets it as) the progress of every enabled, not yet
    /// unlocked achievement of goalType whose target is any (-1) or targetId.
    /// </summary>
    public void UpdateProgress(int goalType, float value, int targetId = -1, object source = null, bool setValue = false)
    {
        AchievementDef[] defs = achievementData.achievementData;
        var progress = Game.PlayerM.CurPlayer.achievementProgress;
        for (int i = 0; i < defs.Length; i++)
        {
            AchievementDef def = defs[i];
            if (!def.enabled || def.goalType != goalType || (def.goalTargetId != -1 && def.goalTargetId != targetId))
                continue;
            float goal = def.GetGoalQuantity();
            if (progress[def.id] >= goal)
                continue;

            progress[def.id] = Mathf.Clamp(setValue ? value : progress[def.id] + value, 0f, goal);
            if (progress[def.id] >= goal)
                Unlock(def);
        }
    }

    /// <summary>
    /// Sets the progress of the achievements of type (a count that is not summed, such as a streak).
    /// </summary>
    public void UpdateProgress(AchievementType type, int value)
    {
        UpdateProgress((int)type, value, -1, null, true);
    }

    /// <summary>
    /// Clears the progress of the achievements of type that are not unlocked yet.
    /// </summary>
    public void ResetProgress(AchievementType type)
    {
        AchievementDef[] defs = achievementData.achievementData;
        var progress = Game.PlayerM.CurPlayer.achievementProgress;
        for (int i = 0; i < defs.Length; i++)
        {
            if (defs[i].goalType == (int)type && progress[defs[i].id] < defs[i].GetGoalQuantity())
                progress[defs[i].id] = 0f;
        }
    }

    /// <summary>
    /// The part of the goal reached, 0 to 1.
    /// </summary>
    public float CheckProgress(AchievementDef def)
    {
        return Mathf.Clamp01(Game.PlayerM.CurPlayer.achievementProgress[def.id] / def.GetGoalQuantity());
    }

    public AchievementDef GetAchievementDefByID(int id)
    {
        return achievementData.achievementData[id];
    }

    void Unlock(AchievementDef def)
    {
        Game.UI.ShowAchievementUnlocked(def);
        UnityServices.SubmitAchievement(100f, def.GetAchievementId());
        GiveReward(def);
    }

    static void GiveReward(AchievementDef def)
    {
        switch (def.rewardType)
        {
            case Sloot.REWARD_TYPE_COINS:
                Game.PlayerM.IncreaseCurrency(E.Currency.Gold, def.rewardAmount);
                break;
            case 1:
                Game.UseItemM.BoughtItem(Game.UseItemM.GetItemById(def.rewardId), false, def.rewardAmount);
                break;
            case 2:
                Game.GearM.BoughtGear(Game.GearM.GetGearByID(def.rewardId), false);
                break;
            case 3:
                Game.PlayerM.IncreaseCurrency(E.Currency.Orbs, def.rewardAmount);
                break;
            case 4:
                Game.PlayerM.IncreaseCurrency(E.Currency.Epic, def.rewardAmount);
                break;
            case 5:
                Game.PlayerM.IncreaseCurrency(E.Currency.Tickets, def.rewardAmount);
                break;
            case 6:
                Game.KeyItemM.AddKeyItemLevel(def.rewardId, false);
                break;
        }
    }
}
