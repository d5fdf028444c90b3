/// <summary>
/// A key item. The player's level of it (KeyItemInfo) goes from 0 (not owned) to maxLevel.
/// </summary>
public class KeyItemDef
{
    public int maxLevel = 1;
}
