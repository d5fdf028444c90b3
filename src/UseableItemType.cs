/// <summary>
/// The kinds held in UseItemInventory: chests, sacks and one boost per TimedBuffTypes member, all
/// within 0 to 14 (PopupCheats adds every "TimedBuff" value up to 14).
/// </summary>
public enum UseableItemType
{
    LootChestTier1,
    LootChestTier2,
    LootChestTier3,
    LootSackTier1,
    LootSackTier2,
    LootSackTier3,
    LootSackTier4,
    TimedBuffDoubleGold,
    TimedBuffDoubleXP,
    TimedBuffDamage,
    TimedBuffDefense,
    TimedBuffMaxHP,
    TimedBuffMaxMana,
    TimedBuffLuck,
    TimedBuffPetXP
}
