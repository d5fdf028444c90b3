using System.Collections;
using UnityEngine;

/// <summary>
/// Beams of holy light from the sky: values {beams, min damage, max damage}; each beam falls on a
/// random enemy.
/// </summary>
public class SmiteBeam : MonoBehaviour
{
    public void Launch(float[] values)
    {
        StartCoroutine(SmiteCR(values));
    }

    IEnumerator SmiteCR(float[] values)
    {
        for (int i = 0; i < values[0]; i++)
        {
            Enemy enemy = Game.GetRandomEnemy(true);
            if (enemy)
            {
                transform.position = enemy.transform.position;
                enemy.TakeDamage(Random.Range(values[1], values[2]), DamageType.Magic);
            }
            yield return new CustomWait(0.25f, () => { return !Game.Clock.isPaused; });
        }
        Game.GenericDead(this, name);
    }
}
