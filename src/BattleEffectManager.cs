/*
 * Instantiates effect prefabs from Resources under the parent given to Init and keeps each one in
 * a list until RemoveBattleEffect or DestroyAllBattleEffects destroys it; before Init the parent
 * is null, so effects land at the scene root.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the battle effects (Resources/Prefabs/BattleEffects/<name>) under its parent and destroys
/// them when they end or the run does.
/// </summary>
public class BattleEffectManager
{
    Transform parent;
    List<BattleEffect> effects = new List<BattleEffect>();

    public void Init(Transform _parent)
    {
        parent = _parent;
    }

    public BattleEffect SpawnBattleEffect(string name, Vector3 pos, float[] values)
    {
        BattleEffect effect = Object.Instantiate(Resources.Load<BattleEffect>("Prefabs/BattleEffects/" + name), pos, Quaternion.identity, parent);
        foreach (Collider2D area in effect.GetComponentsInChildren<Collider2D>(true))
            area.isTrigger = true;
        // The array is cloned, so the caller can reuse it without changing a live effect; values
        // is set before OnValueChange and OnSpawn, which read it.
        effect.values = (float[])values.Clone();
        effect.OnValueChange();
        effect.OnSpawn();
        effects.Add(effect);
        return effect;
    }

    public void RemoveBattleEffect(BattleEffect effect)
    {
        effects.Remove(effect);
        Object.Destroy(effect.gameObject);
    }

    public void DestroyAllBattleEffects()
    {
        // The check skips effects whose objects were destroyed without passing through
        // RemoveBattleEffect.
        foreach (BattleEffect effect in effects)
            if (effect)
                Object.Destroy(effect.gameObject);
        effects.Clear();
    }
}
