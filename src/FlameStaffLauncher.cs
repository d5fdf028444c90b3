using UnityEngine;

/// <summary>
/// A flame staff: values {fireballs, min damage, max damage, seconds}; fireballs at random
/// enemies over the seconds, each also thawing half the frostbite built up.
/// </summary>
public class FlameStaffLauncher : VolleyLauncher
{
    protected override void Shoot(float[] values)
    {
        Vector3 pos = Game.PlayerM.goPlayer.transform.position;
        SpellManager.Fire("Fireball", pos, SpellManager.TargetPos(pos), 7f, Random.Range(values[1], values[2]), DamageType.Burn, 1);
        EnviroEffect.curAmount *= 0.5f;
    }
}
