/// <summary>
/// A use item. props (SetProps) hold {quantity per use, shop price, cooldown, value, duration}; the
/// value replaces "[value]" in desc. costType: -1 special (held one at a time), 0 gold, 1 Epic coins.
/// </summary>
public class UseItemDef
{
    public int id;
    public string name;
    public string desc;
    public float[] props = new float[5];
    public int cost;
    public int costType;
    public float[] values;
    public string useFXPrefab = string.Empty;
    public int sortVal;
    public bool canBeDuped = true;
    public bool enabled = true;
    public bool hiddenUntilOwned;

    public void SetProps(float _uses, float _cost, float _cooldown, float _value, float _duration)
    {
        props = new float[] { _uses, _cost, _cooldown, _value, _duration };
        cost = (int)_cost;
    }

    public string FinalDesc
    {
        get { return desc.Replace("[value]", props[3].ToString()); }
    }

    public int GetQuantity()
    {
        return Game.PlayerM.CurPlayer.ownedUseItems[id];
    }

    /// <summary>
    /// Full when the player holds as many as may be carried: one of a special item, otherwise the
    /// player's MaxUseItems.
    /// </summary>
    public bool isMaxed()
    {
        float max = costType == -1 ? 1 : Game.PlayerM.CurPlayer.staticAttribs[(int)E.Attribs.MaxUseItems];
        return GetQuantity() >= max;
    }

    /// <summary>
    /// Epic items stay locked until the Epic Key (key item 2) is owned.
    /// </summary>
    public bool GetIsUnlocked()
    {
        return costType != 1 || Game.KeyItemM.GetKeyItemStatus(2) != 0;
    }
}
