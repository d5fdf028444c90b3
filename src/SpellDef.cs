/// <summary>
/// A spell: cast for manaCost mana, then not again for cooldown seconds; values are its effect's
/// numbers, prefab its effect under Resources/Prefabs/Spells.
/// </summary>
public class SpellDef
{
    public int id;
    public float manaCost;
    public float cooldown;
    public float[] values;
    public string prefab;
}
