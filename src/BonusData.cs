/// <summary>
/// The player's level-up bonuses, indexed by level (1 to 100): the total XP that reaches the level,
/// and the skill points reaching it grants.
/// </summary>
public class BonusData
{
    public int[] xpForLevel = new int[101];
    public int[] skillPoints = new int[101];

    public BonusData()
    {
        for (int level = 2; level < xpForLevel.Length; level++)
        {
            xpForLevel[level] = xpForLevel[level - 1] + 100 * (level - 1) + 10 * (level - 1) * (level - 1);
            skillPoints[level] = level % 5 == 0 ? 2 : 1;
        }
    }
}
