using UnityEngine;

/// <summary>
/// An achievement: reach goalQuantity of goalType (a Sloot.ACHIEVEMENT_TYPE_* code; goalTargetId
/// narrows it to one enemy, item or prize, -1 for any), then the reward (rewardType, rewardId,
/// rewardAmount) is given.
/// </summary>
public class AchievementDef
{
    public int id;
    public string name;
    public string desc;
    public string iconName;
    public string achievementId_IOS;
    public string achievementId_Android;
    public bool enabled = true;

    public int goalType;
    public int goalTargetId;
    public int goalQuantity;
    public int rewardType;
    public int rewardId;
    public int rewardAmount;

    public void SetGoal(int _goalType, int _targetId, int _quantity)
    {
        goalType = _goalType;
        goalTargetId = _targetId;
        goalQuantity = _quantity;
    }

    public void SetReward(int _rewardType, int _rewardId, int _amount)
    {
        rewardType = _rewardType;
        rewardId = _rewardId;
        rewardAmount = _amount;
    }

    public int GetGoalQuantity()
    {
        return goalQuantity;
    }

    public string GetAchievementId()
    {
        return Application.platform == RuntimePlatform.IPhonePlayer ? achievementId_IOS : achievementId_Android;
    }
}
