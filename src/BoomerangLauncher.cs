using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A boomerang: values {throws, min damage, max damage, seconds}; it flies out ahead in an arc and
/// back to the player over the seconds, hitting each enemy it passes once per throw.
/// </summary>
public class BoomerangLauncher : MonoBehaviour
{
    float[] values;
    float timer;
    int throwsLeft;
    List<GameObject> hit = new List<GameObject>();

    void Awake()
    {
        Utils.GetOrAddComponent<CircleCollider2D>(gameObject).isTrigger = true;
    }

    public void Launch(float[] _values)
    {
        values = _values;
        throwsLeft = (int)values[0];
        timer = 0f;
        hit.Clear();
    }

    void Update()
    {
        if (Game.Clock.isPaused || values == null)
            return;
        timer += Game.Clock.deltaTime;
        float t = timer / values[3];
        Vector3 player = Game.PlayerM.goPlayer.transform.position;
        transform.position = player + new Vector3(Mathf.Sin(t * 2f * Mathf.PI) * 1.5f, Mathf.Sin(t * Mathf.PI) * 5f);
        if (t < 1f)
            return;
        timer = 0f;
        hit.Clear();
        if (--throwsLeft <= 0)
        {
            values = null;
            Game.GenericDead(this, name);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (values == null || !other.CompareTag("Enemy") || hit.Contains(other.gameObject))
            return;
        Enemy enemy = Game.GetMappedEnemy(other.gameObject);
        if (enemy)
        {
            hit.Add(other.gameObject);
            enemy.TakeDamage(Random.Range(values[1], values[2]), DamageType.Physical);
        }
    }
}
