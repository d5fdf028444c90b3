using System.Collections;
using UnityEngine;

/// <summary>
/// The equipped pet in a run (PetManager.SpawnPet): it keeps beside the player and, when its
/// cooldown allows, does its action: the dragon breathes fire at an enemy, the ghost frightens the
/// enemies near it into slowing, the falcon brings back gold. Its def's values3 is the action's
/// strength.
/// </summary>
public class Pet : MonoBehaviour
{
    static readonly Vector3 offset = new Vector3(-0.9f, -0.5f);
    const float kGhostRange = 4f;

    float cooldown;

    void Start()
    {
        cooldown = GetModifiedTriggerRate();
    }

    void Update()
    {
        if (Game.Clock.isPaused || Game.PlayerM.goPlayer == null)
            return;
        cooldown = Mathf.Max(0f, cooldown - Game.Clock.deltaTime);
        transform.position = Vector3.Lerp(transform.position, Game.PlayerM.goPlayer.transform.position + offset, Game.Clock.deltaTime * 5f);
    }

    /// <summary>
    /// Seconds between actions: the pet's PetActionRate at its level, with its charms.
    /// </summary>
    public float GetModifiedTriggerRate()
    {
        return Game.PetM.GetPetAttribValue(E.Attribs.PetActionRate, true);
    }

    /// <summary>
    /// Seconds until the pet can act again.
    /// </summary>
    public float GetActionCooldown()
    {
        return cooldown;
    }

    /// <summary>
    /// Does the pet's action; unless keepCooldown, its cooldown starts again.
    /// </summary>
    public void PlayAnimAndDoEffect(bool keepCooldown)
    {
        PetDef def = Game.PetM.GetEquippedPetDef();
        if (!keepCooldown)
            cooldown = GetModifiedTriggerRate();
        StartCoroutine(HopCR());
        float value = Game.PetM.GetPetValue(def.id, 3);
        switch (def.id)
        {
            case 0:
                SpellManager.Fire("PetActionDragon", transform.position, SpellManager.TargetPos(transform.position), 7f, value * (1f + Game.PlayerM.GetAttribValue(E.Attribs.FireDamage)), DamageType.Burn, 1);
                break;
            case 1:
                foreach (Enemy enemy in Game.IterateEnemies())
                    if (enemy && Vector3.Distance(enemy.transform.position, transform.position) <= kGhostRange + value)
                        Game.StatusEffectM.AddCreatureEffect(enemy, (int)E.StatusEffects.Slow);
                break;
            default:
                Game.PlayerM.ModifyGold((int)value);
                Game.CreateGoldFX(transform.position, 0);
                Game.PlayerM.UpdateCurrencies();
                break;
        }
    }

    IEnumerator HopCR()
    {
        for (float t = 0f; t < 0.3f; t += Game.Clock.deltaTime)
        {
            transform.localScale = Vector3.one * (1f + Mathf.Sin(t / 0.3f * Mathf.PI) * 0.3f);
            yield return null;
        }
        transform.localScale = Vector3.one;
    }
}
