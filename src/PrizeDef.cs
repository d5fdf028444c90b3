/// <summary>
/// A prize MapManager.AwardPrize pays. prizeValue is the amount for currencies, XP and orbs, and the
/// id (gear, item, key item, spell, pet, special unlock) for the rest; quantity counts items.
/// </summary>
public class PrizeDef
{
    public int id;
    public string desc;
    public PrizeTypes prizeType;
    public float prizeValue;
    public int quantity = 1;
    public int scoreRequired;
    public bool showPopup = true;
    public bool awardedMultipleTimes;

    public PrizeDef(int _id, string _desc, PrizeTypes _prizeType, float _prizeValue, int _quantity = 1)
    {
        id = _id;
        desc = _desc;
        prizeType = _prizeType;
        prizeValue = _prizeValue;
        quantity = _quantity;
    }
}
