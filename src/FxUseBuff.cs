using System.Collections;
using UnityEngine;

/// <summary>
/// The flash that shows a boost (TimedBuffTypes) being switched on: its icon grows in the middle
/// of the screen, then fades, and goes back to the pool.
/// </summary>
public class FxUseBuff : MonoBehaviour
{
    public UISprite icon;

    public void SetContents(TimedBuffTypes type)
    {
        icon.spriteName = TimedBuffManager.GetDefString(type, TimedBuff.DefValues.icon);
        StartCoroutine(ShowCR());
    }

    IEnumerator ShowCR()
    {
        for (float t = 0f; t < 1.5f; t += Time.deltaTime)
        {
            transform.localScale = Vector3.one * Mathf.Lerp(0f, 1.5f, t / 0.3f);
            icon.alpha = 1f - Mathf.Clamp01((t - 1f) / 0.5f);
            yield return null;
        }
        Game.GenericDead(this, name);
    }
}
