using UnityEngine;

/// <summary>
/// The player's part in the party quest: the goal as last heard from the server (oldGoal), the
/// distance the player added to it (fullProgress), and which reward notices were seen. The
/// personal tiers are oldGoal.TierGoals: tier 1 runs up to the first, tier 3 up to the last.
/// </summary>
public class GlobalGoalInfo
{
    public GlobalGoal oldGoal;
    public SafeInt fullProgress;
    public bool sawTier1RewardNotif;
    public bool sawTier2RewardNotif;
    public bool sawTier3RewardNotif;
    public bool sawGlobalGoalRewardNotif;

    /// <summary>
    /// 1 until the first tier goal is reached, then 2, then 3 (also once the last is reached).
    /// </summary>
    public int GetTier()
    {
        int progress = fullProgress.Get();
        if (progress < GetGoalOfTier(1))
            return 1;
        if (progress < GetGoalOfTier(2))
            return 2;
        return 3;
    }

    public int GetGoalOfTier(int tier)
    {
        return oldGoal.TierGoals[tier - 1];
    }

    public int GetLeftOfTier(int tier)
    {
        return Mathf.Max(0, GetGoalOfTier(tier) - fullProgress.Get());
    }

    /// <summary>
    /// How far into the tier the player is: 0 at the previous tier's goal, 1 at this one's.
    /// </summary>
    public float GetPercentOfTier(int tier)
    {
        int start = tier > 1 ? GetGoalOfTier(tier - 1) : 0;
        return Mathf.Clamp01((float)(fullProgress.Get() - start) / (GetGoalOfTier(tier) - start));
    }

    /// <summary>
    /// The share of the tier's goal reached, exactly 1 once it is reached.
    /// </summary>
    public float GetPercentOfTierFinished(int tier)
    {
        return Mathf.Min(1f, (float)fullProgress.Get() / GetGoalOfTier(tier));
    }

    /// <summary>
    /// The share of the shared goal reached, exactly 1 once it is reached.
    /// </summary>
    public float GetPercentOfOldGoal()
    {
        return Mathf.Min(1f, (float)oldGoal.Current / oldGoal.Goal);
    }
}
