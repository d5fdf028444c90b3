using UnityEngine;

/// <summary>
/// A slingshot: values {shots, min damage, max damage, seconds}; each shot is a mini-bomb at a
/// random enemy, spread over the seconds.
/// </summary>
public class SlingShotLauncher : VolleyLauncher
{
    protected override void Shoot(float[] values)
    {
        Vector3 pos = Game.PlayerM.goPlayer.transform.position;
        Game.GetGeneric<ObjectLauncher>("Bomb", pos, Quaternion.identity).Launch(SpellManager.TargetPos(pos), Random.Range(values[1], values[2]), 1f);
    }
}
