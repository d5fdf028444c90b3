/// <summary>
/// Three tiers of loot chests, then three tiers of loot sacks.
/// </summary>
public enum LootChestTier
{
    LootChestTier1,
    LootChestTier2,
    LootChestTier3,
    LootSackTier1,
    LootSackTier2,
    LootSackTier3
}
