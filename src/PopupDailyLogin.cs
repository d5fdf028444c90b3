using UnityEngine;

/// <summary>
/// The daily login reward: the streak, the gold bonus toward its next step, and the five rewards of
/// the login cycle (reward0..reward4), each claimed, today's, or locked.
/// </summary>
public class PopupDailyLogin : NGUIPopup
{
    public UILabel labelStreak;
    public UILabel labelDay;
    public UILabel labelBonus;
    public UISprite spriteBonusFill;

    Transform[] rewards = new Transform[DailyLoginManager.kRewardCount];

    public override void Awake()
    {
        base.Awake();
        for (int i = 0; i < rewards.Length; i++)
        {
            rewards[i] = transform.Find("rewards/reward" + i);
        }
    }

    public void SetStreakText(int cycle, int count, string open)
    {
        labelDay.text = "Day " + open + (cycle + 1) + "[-] of " + count;
    }

    public void UpdateProgress(int bonus, int bonusMax, int cycle)
    {
        labelBonus.text = "+" + bonus + " Gold (next " + bonusMax + ")";
        // The bonus grows by a step at the end of each login cycle.
        spriteBonusFill.fillAmount = (float)(cycle + 1) / DailyLoginManager.kRewardCount;
    }

    public void SetUnlocked(DailyRewardItemDef item, int index)
    {
        Utils.GetChildLabel(rewards[index], "labelName").text = item.Name;
        SetState(index, false, false);
    }

    public void SetClaimed(int index)
    {
        SetState(index, true, false);
    }

    public void SetLocked(int index)
    {
        SetState(index, false, true);
    }

    void SetState(int index, bool claimed, bool locked)
    {
        Utils.SetActive(rewards[index].Find("spriteClaimed"), claimed);
        Utils.SetActive(rewards[index].Find("spriteLock"), locked);
    }
}
