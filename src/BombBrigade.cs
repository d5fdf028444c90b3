using UnityEngine;

/// <summary>
/// Air support: values {bombs, min damage, max damage}; the bombs fall one by one from above the
/// screen onto the field ahead of the player, a mega brigade's with bigger blasts.
/// </summary>
public class BombBrigade : VolleyLauncher
{
    float size;

    public void Launch(float[] values, float _size)
    {
        size = _size;
        Launch(values);
    }

    protected override void Shoot(float[] values)
    {
        Vector3 target = new Vector3(Random.Range(Game.minX, Game.maxX), Game.PlayerM.goPlayer.transform.position.y + Random.Range(2f, 8f));
        Game.GetGeneric<ObjectLauncher>("Bomb", new Vector3(target.x, Game.maxY + 1f), Quaternion.identity).Launch(target, Random.Range(values[1], values[2]), size);
    }

    protected override float Pause(float[] values)
    {
        return 0.1f;
    }
}
