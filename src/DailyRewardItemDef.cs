/// <summary>
/// A daily login reward: the prize id paid (PrizeData) and the name shown.
/// </summary>
public class DailyRewardItemDef
{
    public int Id;
    public string Name;
}
