using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the used items that fire values[0] shots one after another, Pause seconds of unpaused
/// game time apart, and then go back to their pool. values[1] and values[2] are the least and most
/// damage of a shot.
/// </summary>
public abstract class VolleyLauncher : MonoBehaviour
{
    public void Launch(float[] values)
    {
        StartCoroutine(ShootCR(values));
    }

    IEnumerator ShootCR(float[] values)
    {
        for (int i = 0; i < values[0]; i++)
        {
            Shoot(values);
            yield return new CustomWait(Pause(values), () => { return !Game.Clock.isPaused; });
        }
        Game.GenericDead(this, name);
    }

    protected abstract void Shoot(float[] values);

    /// <summary>
    /// By default the shots are spread over values[3] seconds.
    /// </summary>
    protected virtual float Pause(float[] values)
    {
        return values[3] / values[0];
    }
}
