using System.Collections.Generic;

/// <summary>
/// The daily quests (crusades): each day a few are drawn from QuestData into PlayerDef.crusades;
/// runs, kills and casts add to those of their type, and a crusade that reaches its goal pays its
/// reward and shows the quest completion banner.
/// </summary>
public static class CrusadeManager
{
    /// <summary>
    /// Hours between two sets of crusades when the server settings do not say.
    /// </summary>
    public static float defaultHoursActive = 22f;

    public const int kCrusadesPerDay = 3;

    static CrusadeDef[] templates;

    public static void Init()
    {
        templates = Game.Data.quests.questData;
    }

    /// <summary>
    /// kCrusadesPerDay different crusades, in progress from zero, chosen by seed.
    /// </summary>
    public static IEnumerable<CrusadeDef> GenerateDailyCrusades(PlayerDef player, int seed)
    {
        System.Random random = new System.Random(seed);
        List<CrusadeDef> pool = new List<CrusadeDef>(templates);
        List<CrusadeDef> crusades = new List<CrusadeDef>();
        while (crusades.Count < kCrusadesPerDay && pool.Count > 0)
        {
            CrusadeDef template = pool[random.Next(pool.Count)];
            pool.Remove(template);
            crusades.Add(new CrusadeDef(template.name, template.type, template.goal, template.rewardType, template.rewardAmount));
        }
        return crusades;
    }

    /// <summary>
    /// Adds amount to the current player's crusades of type that are in progress; one that reaches
    /// its goal is paid and shown.
    /// </summary>
    public static void UpdateProgress(CrusadeType type, float amount)
    {
        List<CrusadeDef> crusades = Game.PlayerM.CurPlayer.crusades;
        for (int i = 0; i < crusades.Count; i++)
        {
            CrusadeDef crusade = crusades[i];
            if (crusade.type != type || crusade.status != CrusadeStatus.inProgress)
                continue;

            crusade.progress += amount;
            if (crusade.progress >= crusade.goal)
            {
                crusade.progress = crusade.goal;
                PayReward(crusade);
                crusade.status = CrusadeStatus.collectedAward;
                Game.UI.ShowQuestCompletion(crusade);
            }
        }
    }

    static void PayReward(CrusadeDef crusade)
    {
        switch (crusade.rewardType)
        {
            case PrizeTypes.Gold:
                Game.PlayerM.IncreaseCurrency(E.Currency.Gold, crusade.rewardAmount);
                break;
            case PrizeTypes.EpicCoins:
                Game.PlayerM.IncreaseCurrency(E.Currency.Epic, crusade.rewardAmount);
                break;
            case PrizeTypes.PetOrbs:
                Game.PlayerM.IncreaseCurrency(E.Currency.Orbs, crusade.rewardAmount);
                break;
            case PrizeTypes.ChallengeTickets:
                Game.PlayerM.IncreaseCurrency(E.Currency.Tickets, crusade.rewardAmount);
                break;
        }
    }
}
