/// <summary>
/// What a LootTableRule asks of a kill before its table rolls (LootTable.DoesTablePass).
/// </summary>
public enum LootTableRuleType
{
    // The enemy's id is one of the rule's values.
    EnemyIds,
    // The level's id is one of the rule's values.
    LevelIds,
    // The enemy is a boss.
    BossOnly,
    // The enemy is not a stationary prop.
    NoStatic
}
