/// <summary>
/// The key items, indexed by id (the ids KeyItemManager's callers and E.KeyItemType use).
/// </summary>
public class KeyItemData
{
    public KeyItemDef[] keyItemData = new KeyItemDef[24];

    public KeyItemData()
    {
        keyItemData[0] = new KeyItemDef(0, "Speaking Stone", "Lets your squire give you tips.");
        keyItemData[1] = new KeyItemDef(1, "World Map", "Shows the way across the kingdom.");
        keyItemData[2] = new KeyItemDef(2, "Epic Key", "Opens Hero Mode and the Epic items.");
        keyItemData[3] = new KeyItemDef(3, "Pet Whistle", "Calls your pet to your side.");
        keyItemData[4] = new KeyItemDef(4, "Double XP", "Doubles the XP you earn.");
        keyItemData[5] = new KeyItemDef(5, "No Ads", "Removes the ads between runs.");
        keyItemData[6] = new KeyItemDef(6, "Marsh Boots", "Keeps your feet dry in the Deadly Marsh.");
        keyItemData[7] = new KeyItemDef(7, "Torch", "Lights the Gloom Caverns.");
        keyItemData[8] = new KeyItemDef(8, "Castle Key", "Opens the Castle gates.");
        keyItemData[9] = new KeyItemDef(9, "Skull Key", "Opens the Dark Castle.");
        keyItemData[10] = new KeyItemDef(10, "Epic Coin Doubler", "Doubles the Epic coins you earn.");
        keyItemData[11] = new KeyItemDef(11, "Challenge Pass", "Lets you enter the Challenges.");
        keyItemData[12] = new KeyItemDef(12, "Holy Amulet", "Wards off the Lich's curses.");
        keyItemData[13] = new KeyItemDef(13, "Miner's Pick", "Breaks cavern rocks.");
        keyItemData[14] = new KeyItemDef(14, "Fishing Rod", "For the lakes of the Dark Forest.");
        keyItemData[15] = new KeyItemDef(15, "Lantern", "A ghost has been searching for it.");
        keyItemData[16] = new KeyItemDef(16, "Rune Pouch", "Holds the runes you find.");
        keyItemData[17] = new KeyItemDef(17, "Treasure Map", "Marks the hidden shops.");
        keyItemData[18] = new KeyItemDef(18, "Pet Bed", "Your pet rests and gains XP faster.");
        keyItemData[19] = new KeyItemDef(19, "Legend Crown", "Opens Legend levels and perks.");
        keyItemData[20] = new KeyItemDef(20, "Quest Board", "Gives you new quests each day.");
        keyItemData[21] = new KeyItemDef(21, "Birthday Cake", "Party damage bonus.");
        keyItemData[22] = new KeyItemDef(22, "Birthday Hat", "Party range bonus.");
        keyItemData[23] = new KeyItemDef(23, "Birthday Balloon", "Party knockback bonus.");
    }
}
