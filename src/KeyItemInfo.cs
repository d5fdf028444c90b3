using System.Collections.Generic;

/// <summary>
/// The player's level of each key item (0: not owned), indexed by key item id.
/// </summary>
public class KeyItemInfo
{
    public List<int> keyItemLevels = new List<int>();

    public void Init()
    {
        while (keyItemLevels.Count < Game.Data.keyItems.keyItemData.Length)
            keyItemLevels.Add(0);
    }
}
