using UnityEngine;

/// <summary>
/// A bow: values {arrows, min damage, max damage, seconds}; the arrows are loosed one by one over
/// the seconds, each at a random enemy.
/// </summary>
public class HerosBowLauncher : VolleyLauncher
{
    protected override void Shoot(float[] values)
    {
        transform.position = Game.PlayerM.goPlayer.transform.position;
        Enemy enemy = Game.GetRandomEnemy(true);
        if (enemy)
            enemy.TakeDamage(Random.Range(values[1], values[2]), DamageType.Physical);
    }
}
