/*
 * Fires one snowball projectile from one unit below the player, aimed at a random enemy, with
 * damage raised by the player's ice and throwing bonuses.
 */
using UnityEngine;

public class BattleEffectSnowBall : BattleEffect
{
    #region Unity Functions

    private void Awake()
    {
        values = new float[2];

    }

    public override void OnValueChange()
    {
        base.OnValueChange();
        // The bonuses compound: base 10 with 0.2 ice and 0.5 throwing becomes 12, then 18.
        values[1] += values[1] * Game.PlayerM.GetAttribValue(E.Attribs.IceDamage);
        values[1] += values[1] * Game.PlayerM.GetAttribValue(E.Attribs.ThrowingDamage);
    }

    public override void OnSpawn()
    {
        Vector3 spawnPos = new Vector3(Game.PlayerM.goPlayer.transform.position.x, Game.PlayerM.goPlayer.transform.position.y - 1, Game.PlayerM.goPlayer.transform.position.z);
        Projectile projectile = Game.GetProjectile("Snowball", spawnPos, Quaternion.identity);
        CreateFX[] fxOnHit = new CreateFX[1] { new CreateFX("fxSnowballHit", E.SoundList.Default) };
        // Passes values[0] and the boosted values[1]; if no enemy is found, the projectile keeps
        // its identity rotation.
        projectile.SetValues(values[0], values[1], DamageType.Frost, Game.StatusEffectM.statusEffectData.creatureEffectData[3], null, false, 1, "Enemy", 5, fxOnHit);
        Enemy enemy = Game.GetRandomEnemy(true);
        if (enemy != null)
        {
            Vector3 enemyHeading = (enemy.transform.position - projectile.transform.position).normalized;

            // Only the z angle of the turn from this effect's up axis toward the enemy is kept, so
            // the projectile turns within the 2D plane.
            Quaternion rotationToOther = Quaternion.FromToRotation(transform.up, enemyHeading);
            projectile.transform.rotation = Quaternion.Euler(0, 0, rotationToOther.eulerAngles.z);
        }
    }

    #endregion
}
