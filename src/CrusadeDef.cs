/// <summary>
/// A daily quest: reach goal of type (progress counts up), then its reward is collected.
/// QuestData holds the templates; the player's own copies are saved in PlayerDef.crusades.
/// </summary>
public class CrusadeDef
{
    public string name;
    public CrusadeType type;
    public float goal;
    public float progress;
    public CrusadeStatus status;
    public PrizeTypes rewardType;
    public int rewardAmount;

    public CrusadeDef()
    {
    }

    public CrusadeDef(string _name, CrusadeType _type, float _goal, PrizeTypes _rewardType, int _rewardAmount)
    {
        name = _name;
        type = _type;
        goal = _goal;
        rewardType = _rewardType;
        rewardAmount = _rewardAmount;
    }
}
