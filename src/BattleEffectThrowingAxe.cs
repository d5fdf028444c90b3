/*
 * Throws values[0] axes one after another from one unit below the player, each aimed at a random
 * enemy. Damage is rolled between values[1] and values[2] and raised by the player's throwing
 * bonus, and speed is rolled separately for each axe.
 */
using System.Collections;
using UnityEngine;

public class BattleEffectThrowingAxe : BattleEffect
{
    #region Unity Functions

    private void Awake()
    {
        values = new float[3];
    }

    public override void OnSpawn()
    {
        StartCoroutine(ThrowAxes(0.1f));
    }

    #endregion


    #region My Functions
    private void TossAxe()
    {
        // A float range can return either bound, so values of 10 and 20 give 10 to 20 before the
        // bonus.
        float dmg = Random.Range(values[1], values[2]);
        dmg += dmg * Game.PlayerM.GetAttribValue(E.Attribs.ThrowingDamage);
        Vector3 spawnPos = new Vector3(Game.PlayerM.goPlayer.transform.position.x, Game.PlayerM.goPlayer.transform.position.y - 1, Game.PlayerM.goPlayer.transform.position.z);
        Projectile projectile = Game.GetProjectile("ThrowingAxe", spawnPos, Quaternion.identity);

        float spd = Random.Range(5f, 7.5f);
        projectile.SetValues(spd, dmg, DamageType.Physical, null, null, false, -1, "Enemy", 5);
        Enemy enemy = Game.GetRandomEnemy(true);
        if (enemy != null)
        {
            Vector3 enemyHeading = (enemy.transform.position - projectile.transform.position).normalized;

            Quaternion rotationToOther = Quaternion.FromToRotation(transform.up, enemyHeading);
            projectile.transform.rotation = Quaternion.Euler(0, 0, rotationToOther.eulerAngles.z);
        }
    }

    private IEnumerator ThrowAxes(float delay)
    {
        // A fractional count rounds up: values[0] of 2.5 runs with i at 0, 1 and 2, throwing three
        // axes.
        for (int i = 0; i < values[0]; i++)
        {
            TossAxe();
            // The gap between axes is the delay, paired with a check that the game clock is not
            // paused.
            yield return new CustomWait(delay, () => { return !Game.Clock.isPaused; });
        }
    }

    #endregion
}
