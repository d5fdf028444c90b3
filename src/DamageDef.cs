/// <summary>
/// A hit: damage of damType.
/// </summary>
public class DamageDef
{
    public float damage;
    public DamageType damType;

    public DamageDef(float _damage, DamageType _damType)
    {
        damage = _damage;
        damType = _damType;
    }
}
