using System.Collections;
using UnityEngine;

/// <summary>
/// A slingshot: values {shots, min damage, max damage, seconds}; each shot is a mini-bomb at a
/// random enemy, spread over the seconds.
/// </summary>
public class SlingShotLauncher : MonoBehaviour
{
    public void Launch(float[] values)
    {
        StartCoroutine(ShootCR(values));
    }

    IEnumerator ShootCR(float[] values)
    {
        for (int i = 0; i < values[0]; i++)
        {
            Vector3 pos = Game.PlayerM.goPlayer.transform.position;
            Game.GetGeneric<ObjectLauncher>("Bomb", pos, Quaternion.identity).Launch(SpellManager.TargetPos(pos), Random.Range(values[1], values[2]), 1f);
            yield return new CustomWait(values[3] / values[0], () => { return !Game.Clock.isPaused; });
        }
        Game.GenericDead(this, name);
    }
}
