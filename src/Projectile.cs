/*
 * Moves a pooled projectile on each unpaused frame and damages the enemies it overlaps. SetValues
 * must run on each reuse from the pool, because it resets pierce and lifeTime, which Update and
 * OnTriggerEnter2D count down. When either reaches zero, the projectile goes back through
 * Game.ProjectileDead.
 */
using UnityEngine;

/// <summary>
/// A pooled projectile (Game.GetProjectile) that flies along its up direction and hurts the first
/// objects tagged targetTag it touches, pierce of them (-1: any number), until its life runs out.
/// </summary>
public class Projectile : MonoBehaviour
{
    public string projName;

    float speed;
    float damage;
    DamageType damType;
    StatusEffectDef effect;
    Transform target;
    bool homing;
    int pierce;
    string targetTag;
    float lifeTime;
    CreateFX[] fxOnHit;

    public void SetValues(float _speed, float _damage, DamageType _damType, StatusEffectDef _effect, Transform _target, bool _homing, int _pierce, string _targetTag, float _lifeTime, CreateFX[] _fxOnHit = null)
    {
        speed = _speed;
        damage = _damage;
        damType = _damType;
        effect = _effect;
        target = _target;
        homing = _homing;
        pierce = _pierce;
        targetTag = _targetTag;
        lifeTime = _lifeTime;
        fxOnHit = _fxOnHit;
    }

    void Update()
    {
        if (Game.Clock.isPaused)
            return;

        // Steers only while the target exists and is active; otherwise the projectile keeps its
        // last heading. Only the z angle is kept, so it stays in the 2D plane.
        if (homing && target != null && target.gameObject.activeInHierarchy)
        {
            Vector3 heading = (target.position - transform.position).normalized;
            transform.rotation = Quaternion.Euler(0, 0, Quaternion.FromToRotation(Vector3.up, heading).eulerAngles.z);
        }
        transform.position += transform.up * speed * Game.Clock.deltaTime;

        // Counts down on Game.Clock, so a paused game does not use up the projectile's life.
        lifeTime -= Game.Clock.deltaTime;
        if (lifeTime <= 0)
            Game.ProjectileDead(this, projName);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // A pierce of 0 means the hit budget is spent, so any overlaps before the pool takes the
        // projectile back do nothing.
        if (pierce == 0 || !other.CompareTag(targetTag))
            return;

        // A tag match alone is not enough; the object must also map to an Enemy.
        Enemy enemy = Game.GetMappedEnemy(other.gameObject);
        if (enemy == null)
            return;

        enemy.TakeDamage(damage, damType);
        if (effect != null)
            Game.StatusEffectM.AddCreatureEffect(enemy, effect.id);
        if (fxOnHit != null)
        {
            for (int i = 0; i < fxOnHit.Length; i++)
                fxOnHit[i].Create(transform.position);
        }

        // A negative pierce is never decremented, so -1 never reaches 0 and that projectile dies
        // only when its life runs out. With pierce 2, it dies on the second hit.
        if (pierce > 0)
            pierce--;
        if (pierce == 0)
            Game.ProjectileDead(this, projName);
    }
}
