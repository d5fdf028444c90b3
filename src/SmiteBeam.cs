using UnityEngine;

/// <summary>
/// Beams of holy light from the sky: values {beams, min damage, max damage}; each beam falls on a
/// random enemy, a quarter second apart.
/// </summary>
public class SmiteBeam : VolleyLauncher
{
    protected override void Shoot(float[] values)
    {
        Enemy enemy = Game.GetRandomEnemy(true);
        if (enemy)
        {
            transform.position = enemy.transform.position;
            enemy.TakeDamage(Random.Range(values[1], values[2]), DamageType.Magic);
        }
    }

    protected override float Pause(float[] values)
    {
        return 0.25f;
    }
}
