using UnityEngine;

/// <summary>
/// A thrown bomb (Bomb, MegaBomb, HolyBomb, OrnamentBomb): it flies in an arc from where it was
/// taken from the pool to its target and explodes there, hurting the enemies in the blast.
/// </summary>
public class ObjectLauncher : MonoBehaviour
{
    const float kFlightTime = 0.6f;

    Vector3 start;
    Vector3 target;
    float damage;
    float size;
    float timer;

    public void Launch(Vector3 _target, float _damage, float _size)
    {
        start = transform.position;
        target = _target;
        damage = _damage;
        size = _size;
        timer = 0f;
    }

    void Update()
    {
        if (Game.Clock.isPaused)
            return;
        timer += Game.Clock.deltaTime;
        float t = Mathf.Clamp01(timer / kFlightTime);
        transform.position = Vector3.Lerp(start, target, t) + Vector3.up * Mathf.Sin(t * Mathf.PI) * 1.5f;
        if (t >= 1f)
        {
            Game.GetGeneric<Explosion>("Explosion", target, Quaternion.identity).Explode(damage, size, DamageType.Physical);
            Game.GenericDead(this, name);
        }
    }
}
