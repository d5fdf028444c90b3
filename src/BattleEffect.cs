using UnityEngine;

/// <summary>
/// An effect on the battlefield (smash, snowball, axes, tornado) made by BattleEffectManager: its
/// values are set, then OnValueChange and OnSpawn run. It scrolls with the ground and goes when it
/// leaves the field or calls DestroyEffect.
/// </summary>
public class BattleEffect : MonoBehaviour
{
    public float[] values;

    public virtual void OnValueChange()
    {
    }

    public virtual void OnSpawn()
    {
    }

    public virtual void Update()
    {
        if (!DQUtils.StayOnGround(transform))
            DestroyEffect();
    }

    public void DestroyEffect()
    {
        Game.BattleEffectM.RemoveBattleEffect(this);
    }
}
