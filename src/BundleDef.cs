using System.Xml.Serialization;

/// <summary>
/// A bundle offer: use items (UseItemIds with UseItemAmounts), gear (GearUnlockIds) and currencies,
/// sold as store item storeItemId (-1: none). The player's own copy (PlayerDef.bundleOffer) also
/// keeps whether it was bought and whether its story was watched.
/// </summary>
public class BundleDef
{
    public int id;
    public LocalBundleType localType;
    public string name;
    public string desc;
    public int[] UseItemIds = new int[0];
    public int[] UseItemAmounts = new int[0];
    public int[] GearUnlockIds = new int[0];
    public int gold;
    public int epicCoins;
    public int challengeTickets;
    public int petOrbs;
    public int perkPoints;
    // Shown as "Over $value Value!".
    public int value;
    public int storeItemId = -1;

    public bool Purchased;
    public bool watchedStory;
}
