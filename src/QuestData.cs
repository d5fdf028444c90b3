/// <summary>
/// The daily quest templates, one or more per CrusadeType, that the daily crusades are drawn from.
/// </summary>
public class QuestData
{
    /// <summary>
    /// Twelve entries, filled by the constructor at indices 0-11.
    /// </summary>
    public CrusadeDef[] questData = new CrusadeDef[12];

    /// <summary>
    /// In every template, the number in the text matches the third argument, and the last two
    /// arguments give a prize type and an amount.
    /// </summary>
    public QuestData()
    {
        questData[0] = new CrusadeDef("Run 1000 meters", CrusadeType.Run, 1000, PrizeTypes.Gold, 500);
        questData[1] = new CrusadeDef("Defeat 100 enemies", CrusadeType.Kill, 100, PrizeTypes.Gold, 500);
        questData[2] = new CrusadeDef("Cast 10 spells", CrusadeType.Cast, 10, PrizeTypes.Gold, 400);
        questData[3] = new CrusadeDef("Use 10 items", CrusadeType.Use, 10, PrizeTypes.Gold, 400);
        // One of the two EpicCoins templates, with entry 8. Gold pays seven templates, PetOrbs two
        // and ChallengeTickets one.
        questData[4] = new CrusadeDef("Clear 3 Daily Dungeon floors", CrusadeType.DungeonFloor, 3, PrizeTypes.EpicCoins, 10);
        questData[5] = new CrusadeDef("Land 25 critical hits", CrusadeType.CriticalHits, 25, PrizeTypes.Gold, 600);
        questData[6] = new CrusadeDef("Collect 2000 gold", CrusadeType.AquireGold, 2000, PrizeTypes.PetOrbs, 5);
        questData[7] = new CrusadeDef("Use your pet's ability 10 times", CrusadeType.PetAction, 10, PrizeTypes.PetOrbs, 5);
        questData[8] = new CrusadeDef("Defeat a boss", CrusadeType.KillBoss, 1, PrizeTypes.EpicCoins, 10);
        questData[9] = new CrusadeDef("Deal 5000 damage", CrusadeType.DealDamage, 5000, PrizeTypes.Gold, 600);
        // The only template that pays ChallengeTickets, one ticket.
        questData[10] = new CrusadeDef("Complete 2 stages", CrusadeType.CompleteStage, 2, PrizeTypes.ChallengeTickets, 1);
        questData[11] = new CrusadeDef("Block 25 attacks", CrusadeType.Block, 25, PrizeTypes.Gold, 400);
    }
}
