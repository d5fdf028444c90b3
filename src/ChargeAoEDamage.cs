/*
 * Deals the player's ChargeAOE attribute as true damage to enemies staying inside this trigger,
 * once every tickTime seconds.
 */
using UnityEngine;

public class ChargeAoEDamage : MonoBehaviour
{
    public float curTime;
    public float tickTime = 0.5f;

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Enemy"))
        {
            // The timer is shared: every overlapping enemy advances it, and only the enemy whose
            // call crosses tickTime gets hit.
            curTime += Game.Clock.deltaTime;
            if (curTime >= tickTime)
            {
                curTime = 0;
                Enemy enemy = Game.GetMappedEnemy(other.gameObject);
                if (enemy == null)
                {
                    return;
                }
                
                float dmg = Game.PlayerM.GetAttribValue(E.Attribs.ChargeAOE);
                enemy.TakeDamage(dmg, DamageType.TrueDamage);
            }
        }
    }
}
