using UnityEngine;

/// <summary>
/// A bolt of the Lightning spell striking one enemy: magic damage and a scorch mark.
/// </summary>
public class LightningStrike : MonoBehaviour
{
    public void Strike(Enemy target, float damage)
    {
        transform.position = target.transform.position;
        target.TakeDamage(damage, DamageType.Magic);
        GameObject scorch = Game.GetEffect("fxLightningScorch", transform.position, Quaternion.identity);
        if (scorch != null)
            Game.TimedEffectPoolDestroy(scorch, 1f);
        Game.TimedGenericPoolDestroy(this, 0.3f);
    }
}
