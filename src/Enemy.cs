using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The life of a BattleObject: it takes damage (with a damage label and an HP bar over it, the
/// boss bar for a boss), carries the status effects put on it and dies at zero.
/// </summary>
public class Enemy : MonoBehaviour
{
    BattleObject battleObject;
    float life;
    float maxLife;
    int lastHitId = -1;
    cmpEnemyHPBar hpBar;
    List<StatusEffectDef> effects = new List<StatusEffectDef>();

    // Slowing effects (negative MoveSpeedMax values) scale its movement and attacks.
    public float SpeedFactor { get; private set; }

    public void Init(BattleObject owner, float hp)
    {
        battleObject = owner;
        maxLife = life = hp;
        lastHitId = -1;
        effects.Clear();
        SpeedFactor = 1;
    }

    public float GetLifePercent()
    {
        return life / maxLife;
    }

    /// <summary>
    /// Defense takes its share off everything but true damage. Hits carrying the id of the last
    /// hit (one call hitting every enemy) count once.
    /// </summary>
    public void TakeDamage(float damage, DamageType type, int hitId = -1)
    {
        if (life <= 0 || battleObject.invincTimer > 0 || (hitId != -1 && hitId == lastHitId))
            return;
        lastHitId = hitId;

        if (type != DamageType.TrueDamage)
            damage = Mathf.Max(1, damage - battleObject.definition.defense);
        // Whole points, as the damage label shows them.
        damage = Mathf.Round(damage);
        life -= damage;
        CrusadeManager.UpdateProgress(CrusadeType.DealDamage, damage);

        Game.UI.CreateDamageLabel(damage, transform.position, GameDetails.GetColor(E.Colors.DamageRed));
        if (battleObject.definition.IsBoss())
        {
            Game.UI.hud.UpdateBossHP(Mathf.Max(0, GetLifePercent()));
        }
        else if (!battleObject.IsItem)
        {
            if (hpBar == null)
            {
                hpBar = UIManager.GetEnemyHPBar();
                hpBar.Follow(transform);
            }
            hpBar.SetValue(GetLifePercent());
        }

        if (life <= 0)
            battleObject.DeathEffect(type, false, false);
    }

    public void Knockback(float force)
    {
        battleObject.PushBack(force);
    }

    public void AddEffect(StatusEffectDef effect)
    {
        effects.Add(effect);
    }

    /// <summary>
    /// Runs the status effects: damage over time (negative MaxHP values per second) and slowing.
    /// </summary>
    public void Tick(float dt)
    {
        float speed = 1;
        for (int i = effects.Count - 1; i >= 0; i--)
        {
            StatusEffectDef effect = effects[i];
            for (int j = 0; j < effect.attribs.Length; j++)
            {
                if (effect.attribs[j] == E.Attribs.MoveSpeedMax)
                    speed += effect.values[j];
                else if (effect.attribs[j] == E.Attribs.MaxHP && life > 0)
                {
                    life += effect.values[j] * dt;
                    if (life <= 0)
                        battleObject.DeathEffect(DamageType.TrueDamage, false, false);
                }
            }
            effect.duration -= dt;
            if (effect.duration <= 0)
                effects.RemoveAt(i);
        }
        SpeedFactor = Mathf.Max(0, speed);
    }

    /// <summary>
    /// Gives the HP bar and the attack symbol back to the UI pools.
    /// </summary>
    public void PoolUIElements()
    {
        if (hpBar != null)
        {
            UIManager.PoolEnemyHPBar(hpBar);
            hpBar = null;
        }
        battleObject.PoolAttackSymbol();
    }
}
