using UnityEngine;

/// <summary>
/// A gust from a wind rod: values {gusts, min damage, max damage, seconds}; it blows up the field
/// from the player for the seconds, knocking back and hurting each enemy it reaches.
/// </summary>
public class WindProj : MonoBehaviour
{
    const float kSpeed = 5f;

    float[] values;
    float timer;

    void Awake()
    {
        Utils.GetOrAddComponent<CircleCollider2D>(gameObject).isTrigger = true;
    }

    public void Launch(float[] _values)
    {
        values = _values;
        timer = 0f;
        transform.localScale = Vector3.one * (1f + values[0]);
    }

    void Update()
    {
        if (Game.Clock.isPaused || values == null)
            return;
        timer += Game.Clock.deltaTime;
        transform.Translate(Vector3.up * kSpeed * Game.Clock.deltaTime, Space.World);
        if (timer >= values[3])
        {
            values = null;
            Game.GenericDead(this, name);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (values == null || !other.CompareTag("Enemy"))
            return;
        Enemy enemy = Game.GetMappedEnemy(other.gameObject);
        if (enemy)
        {
            enemy.TakeDamage(Random.Range(values[1], values[2]), DamageType.Physical);
            enemy.Knockback(1f);
        }
    }
}
