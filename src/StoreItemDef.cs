/// <summary>
/// A store product (bundleName is its store id): value of a currency, or, for Permanents, the key
/// item keyItemId it unlocks for good.
/// </summary>
public class StoreItemDef
{
    public int id;
    public string name;
    public string desc;
    public string purchasedDesc;
    public string iconName;
    public string bundleName;
    public StorePurchaseType type;
    public int value;
    public int keyItemId = -1;

    /// <summary>
    /// A permanent already owned cannot be bought again.
    /// </summary>
    public bool IsMaxed
    {
        get { return type == StorePurchaseType.Permanents && keyItemId != -1 && Game.KeyItemM.GetKeyItemStatus(keyItemId) > 0; }
    }
}
