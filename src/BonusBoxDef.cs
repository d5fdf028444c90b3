using UnityEngine;

/// <summary>
/// A bonus box: baseGold paid as flying coins when it is tapped, then rewardCount rewards drawn
/// from rewards (ShowPopup).
/// </summary>
[System.Serializable]
public class BonusBoxDef
{
    public BonusBoxType type;
    public int baseGold;
    public int rewardCount;
    public RewardDef[] rewards;

    /// <summary>
    /// Draws rewardCount rewards, gives each to the player and shows it.
    /// </summary>
    public void ShowPopup()
    {
        if (rewards == null || rewards.Length == 0)
            return;

        string title = type == BonusBoxType.Mega ? "Mega Bonus Box!" : "Bonus Box!";
        for (int i = 0; i < rewardCount; i++)
        {
            RewardDef reward = rewards[Random.Range(0, rewards.Length)];
            // On top at once, over the one before, which comes back when this one slides out: a
            // queued popup waits inactive and could not slide in.
            PopupTinyPrize popup = Game.PopupM.SetActivePopup(E.PopupList.TinyPrize, false, false).GetComponent<PopupTinyPrize>();
            int item = (int)reward.itemType;

            if (item < 1000)
            {
                UseItemDef def = Game.UseItemM.GetItemById(item);
                Game.UseItemM.BoughtItem(def, false, reward.amount);
                popup.SetContentsItem(def, reward.amount, title, "You found");
            }
            else
            {
                E.Currency currency = E.Currency.Gold;
                int each = 0;
                switch (reward.itemType)
                {
                    case E.LootItemTypes.Gold250: each = 250; break;
                    case E.LootItemTypes.Gold500: each = 500; break;
                    case E.LootItemTypes.Gold1000: each = 1000; break;
                    case E.LootItemTypes.Gold2000: each = 2000; break;
                    case E.LootItemTypes.Gold3000: each = 3000; break;
                    case E.LootItemTypes.Gold4000: each = 4000; break;
                    case E.LootItemTypes.Gold5000: each = 5000; break;
                    case E.LootItemTypes.Epic10: currency = E.Currency.Epic; each = 10; break;
                    case E.LootItemTypes.Epic15: currency = E.Currency.Epic; each = 15; break;
                    case E.LootItemTypes.PetOrbs1: currency = E.Currency.Orbs; each = 1; break;
                    case E.LootItemTypes.PetOrbs3: currency = E.Currency.Orbs; each = 3; break;
                }
                Game.PlayerM.IncreaseCurrency(currency, each * reward.amount);
                popup.SetContentsCurrency(currency, each * reward.amount, title, "You found");
            }
        }
        SaveDataManager.SavePlayerData(false);
    }
}
