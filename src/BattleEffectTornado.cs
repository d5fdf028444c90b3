/*
 * Runs a tornado that jitters randomly, damages and knocks back enemies, and destroys enemy
 * projectiles it touches. OnEnable resets the three child sprites and starts the first. Update
 * counts unpaused time, and once values[1] seconds pass it ends the middle sprite's endless repeat
 * and hooks LaunchDebris and DestroyEffect as the callbacks of the middle and last sprites. Size
 * comes from values[2], with a values[4] chance of a 1.5x mega version.
 */
using UnityEngine;

public class BattleEffectTornado : BattleEffect
{
    #region Private Data

    private AnimatedSprite[] sprites = new AnimatedSprite[3];
    private float timer = 0f;
    private bool isOver = false;
    private float moveMagnitude = 5f;
    private Projectile debrisPrefab;
    #endregion

    #region Unity Functions

    private void Awake()
    {
        // There are five slots: damage, lifetime, size, debris count and mega chance, each read by
        // index below.
        values = new float[5];
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i] = transform.Find("sprite" + i).GetComponent<AnimatedSprite>();
        }
        
    }

    private void OnEnable()
    {
        timer = 0;
        isOver = false;
        foreach (AnimatedSprite sprite in sprites)
        {
            sprite.Reset();
        }
        sprites[0].gameObject.SetActive(true);
        sprites[0].Play();
        // Restored on each enable because Update sets it to 0 when the tornado ends.
        sprites[1].repeatTimes = -1;
    }


    public override void OnValueChange()
    {
        base.OnValueChange();
        int dir = (Random.Range(0, 2) == 1) ? 1 : -1;

        bool megaTornado = Utils.RollChance(values[4], 0);
        // For example, values[2] of 2 gives scale 3 on a mega roll and 2 otherwise, with x negated
        // when dir is -1.
        float newSize = (megaTornado) ? values[2] * 1.5f : values[2];
        transform.localScale = new Vector3(newSize * dir, newSize, 1);
        if (megaTornado)
        {
            Game.UI.hud.ShowEffectText("Mega Tornado!", GameDetails.GetColor(E.Colors.DarkPurple));
        }
    }

    public override void Update()
    {
        base.Update();
        float moveTime = Game.Clock.deltaTime;
        transform.Translate(new Vector3((Random.Range(-moveMagnitude, moveMagnitude)) * moveTime, (Random.Range(-moveMagnitude, moveMagnitude) * moveTime)), Space.World);
        if (!Game.Clock.isPaused)
        {
            timer += Game.Clock.deltaTime;
        }
        // isOver makes this branch run once, so the callbacks are hooked a single time.
        if (timer > (values[1]) && !isOver)
        {
            isOver = true;
            sprites[1].repeatTimes = 0;
            sprites[1].callback = LaunchDebris;
            sprites[2].callback = DestroyEffect;
        }
    }

    /// <summary>
    /// Damages and knocks back enemies touching the tornado, otherwise destroys enemy projectiles.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        // While paused, enemies drop to the else branch and take no damage; that branch also
        // handles every non-enemy collider.
        if (!Game.Clock.isPaused && other.CompareTag("Enemy"))
        {
            Enemy enemy = Game.GetMappedEnemy(other.gameObject);
            if (enemy)
            {
                enemy.TakeDamage(values[0], DamageType.TrueDamage);
                enemy.Knockback(0.5f);
            }
        }
        else
        {
            EnemyProjectile enemyProjectile = other.GetComponent<EnemyProjectile>();
            if (enemyProjectile)
            {
                enemyProjectile.DestroyEffect();
            }
        }
    }


    #endregion

    #region My Functions

    private void LaunchDebris()
    {
        for (int i = 0; i < values[3]; i++)
        {
            Projectile debris = Game.GetProjectile("Debris", transform.position, Quaternion.identity);
            // Each piece rolls a speed from 7.5 to 11, an integer damage from 15 to 54 because the
            // int range excludes the upper bound, and 1 or 2 for the seventh argument.
            debris.SetValues(Random.Range(7.5f, 11f), Random.Range(15, 55), DamageType.Physical, null, null, false, Random.Range(1, 3), "Enemy", 5);
            debris.transform.Rotate(new Vector3(0, 0, Random.Range(0, 360)));
        }
    }

    #endregion
}
