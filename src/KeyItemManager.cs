/// <summary>
/// The player's key items (PlayerDef.KeyItemInfo): a level per key item id, 0 when not owned. A
/// slot of -1 means the current player, 0 to 2 a save slot.
/// </summary>
public class KeyItemManager
{
    static KeyItemInfo GetInfo(int slot)
    {
        PlayerDef player = slot == -1 ? Game.PlayerM.CurPlayer : SaveDataManager.SaveData.Players[slot];
        return player.KeyItemInfo;
    }

    public int GetKeyItemStatus(int id, int slot = -1)
    {
        return GetInfo(slot).keyItemLevels[id];
    }

    public bool Owned(int id, int slot = -1)
    {
        return GetKeyItemStatus(id, slot) > 0;
    }

    public void SetKeyItemStatus(int id, int status, int slot = -1)
    {
        GetInfo(slot).keyItemLevels[id] = status;
    }

    /// <summary>
    /// Raises the key item one level, up to its maxLevel, and saves the player unless save is false.
    /// </summary>
    public void AddKeyItemLevel(int id, bool save = true)
    {
        KeyItemInfo info = GetInfo(-1);
        if (info.keyItemLevels[id] < Game.Data.keyItems.keyItemData[id].maxLevel)
            info.keyItemLevels[id]++;
        if (save)
            SaveDataManager.SavePlayerData(false);
    }
}
