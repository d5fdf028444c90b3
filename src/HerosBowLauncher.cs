using System.Collections;
using UnityEngine;

/// <summary>
/// A bow: values {arrows, min damage, max damage, seconds}; the arrows are loosed one by one over
/// the seconds, each at a random enemy.
/// </summary>
public class HerosBowLauncher : MonoBehaviour
{
    public void Launch(float[] values)
    {
        StartCoroutine(ShootCR(values));
    }

    IEnumerator ShootCR(float[] values)
    {
        for (int i = 0; i < values[0]; i++)
        {
            transform.position = Game.PlayerM.goPlayer.transform.position;
            Enemy enemy = Game.GetRandomEnemy(true);
            if (enemy)
                enemy.TakeDamage(Random.Range(values[1], values[2]), DamageType.Physical);
            yield return new CustomWait(values[3] / values[0], () => { return !Game.Clock.isPaused; });
        }
        Game.GenericDead(this, name);
    }
}
