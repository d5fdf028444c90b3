using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A table of possible drops. A roll picks one item by weight, which then drops with its percent
/// chance; rules limit which kills the table rolls for.
/// </summary>
[XmlType]
public class LootTable
{
    [XmlAttribute("Id")]
    public int id;

    [XmlArray]
    [XmlArrayItem]
    public List<Item> items = new List<Item>();

    [XmlArray]
    [XmlArrayItem]
    public List<LootTableRule> rules = new List<LootTableRule>();

    /// <summary>
    /// Whether a kill of enemy in level passes every rule.
    /// </summary>
    public bool DoesTablePass(BattleObjectDef enemy, LevelDef level)
    {
        for (int i = 0; i < rules.Count; i++)
        {
            if (rules[i].type == LootTableRuleType.LevelIds ? !RuleHas(rules[i], level.id) : !EnemyPasses(rules[i], enemy))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Whether a kill of enemy passes the table of a promotion; the promotion has no level, so a
    /// LevelIds rule does not pass.
    /// </summary>
    public bool DoesTablePass(BattleObjectDef enemy, GamePromo promo)
    {
        for (int i = 0; i < rules.Count; i++)
        {
            if (rules[i].type == LootTableRuleType.LevelIds || !EnemyPasses(rules[i], enemy))
                return false;
        }
        return true;
    }

    static bool EnemyPasses(LootTableRule rule, BattleObjectDef enemy)
    {
        switch (rule.type)
        {
            case LootTableRuleType.EnemyIds:
                return RuleHas(rule, enemy.GetID());
            case LootTableRuleType.BossOnly:
                return enemy.IsBoss();
            case LootTableRuleType.NoStatic:
                return !enemy.IsStationary();
        }
        return true;
    }

    static bool RuleHas(LootTableRule rule, int id)
    {
        return rule.values.Contains(id);
    }

    /// <summary>
    /// The item dropped by one roll, or null when nothing drops.
    /// </summary>
    public Item TableRoll()
    {
        int[] weights = items.ConvertAll(item => item.itemWeight).ToArray();
        if (weights.Sum() <= 0)
            return null;
        Item picked = items[TinyRand.Weights(weights)];
        return UnityEngine.Random.Range(0f, 100f) < picked.itemPercent ? picked : null;
    }
}
