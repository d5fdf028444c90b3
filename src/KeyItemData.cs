/// <summary>
/// The key items, indexed by id (the ids KeyItemManager's callers and E.KeyItemType use).
/// </summary>
public class KeyItemData
{
    public KeyItemDef[] keyItemData = new KeyItemDef[24];

    public KeyItemData()
    {
        for (int i = 0; i < keyItemData.Length; i++)
            keyItemData[i] = new KeyItemDef();
    }
}
