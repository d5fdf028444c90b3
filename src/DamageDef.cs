/// <summary>
/// A hit: damage of damType, with the chance of each status effect in effects (E.DamageAbilities
/// order).
/// </summary>
public class DamageDef
{
    public float damage;
    public DamageType damType;
    public float[] effects;

    public DamageDef(float _damage, DamageType _damType)
    {
        damage = _damage;
        damType = _damType;
        effects = new float[6];
    }
}
