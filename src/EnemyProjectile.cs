using UnityEngine;

/// <summary>
/// A pooled shot an enemy throws at the hero (Prefabs/Enemy/Proj_*): it flies to him and hits
/// like the enemy would, so a block turns it away.
/// </summary>
public class EnemyProjectile : MonoBehaviour
{
    const float kHitDistance = 0.3f;

    public float speed = 4f;
    BattleObject owner;
    float damage;

    public void Launch(BattleObject _owner, float _damage)
    {
        owner = _owner;
        damage = _damage;
    }

    void Update()
    {
        if (Game.Clock.isPaused)
            return;

        Vector3 toPlayer = Game.PlayerPos - transform.position;
        if (toPlayer.magnitude <= kHitDistance)
        {
            Game.PlayerM.DamagePlayer(damage, owner);
            DestroyEffect();
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, Game.PlayerPos, speed * Game.Clock.deltaTime);
    }

    public void DestroyEffect()
    {
        GameObject fx = Game.GetEffect("fxDustBurst", transform.position, Quaternion.identity);
        if (fx != null)
            Game.TimedEffectPoolDestroy(fx, 1f);
        Game.GenericDead(this, name);
    }
}
