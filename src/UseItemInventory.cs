using System;
using System.Collections.Generic;

/// <summary>
/// How many of each UseableItemType (loot chests, sacks, boosts) the player holds.
/// </summary>
public class UseItemInventory
{
    public List<int> items = new List<int>();

    /// <summary>
    /// Adds a zero count for each kind the list does not have yet.
    /// </summary>
    public void InitInventory()
    {
        int count = Enum.GetValues(typeof(UseableItemType)).Length;
        while (items.Count < count)
            items.Add(0);
    }

    public void AddItem(UseableItemType type)
    {
        InitInventory();
        items[(int)type]++;
    }
}
