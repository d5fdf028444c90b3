/*
 * Scales a short-lived area by values[0] on every value change and deals values[1] as true damage
 * to each enemy entering it. Each enable starts a 0.3-second timer that removes the effect.
 */
using System.Collections;
using UnityEngine;

public class BattleEffectSmash : BattleEffect
{
    #region Unity Functions

    private void OnEnable()
    {
        // Reallocates to two slots when the array is missing or the wrong size, so both indexed
        // reads stay in range.
        if (values == null || values.Length != 2)
        {
            values = new float[2];
        }

        StartCoroutine(Cleanup());
    }


    public override void OnValueChange()
    {
        transform.localScale = new Vector3(values[0], values[0], values[0]);
    }

    /// <summary>
    /// Damages any enemies that entered this smash.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Enemy"))
        {
            Enemy enemy = Game.GetMappedEnemy(other.gameObject);
            if (enemy)
            {
                enemy.TakeDamage(values[1], DamageType.TrueDamage);
            }
        }
    }
    #endregion


    #region My Functions

    private IEnumerator Cleanup()
    {
        yield return new WaitForSeconds(0.3f);
        DestroyEffect();
    }

    #endregion

}
