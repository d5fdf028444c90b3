using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A small UI sprite (a coin of a payout) that flies between two world points of the UI, eased by a
/// curve, then runs its arrival action and goes away.
/// </summary>
public class CmpUIBit : MonoBehaviour
{
    public static void FlyToSpot(Vector2 from, Vector2 to, Action onArrive, float time, AnimationCurve curve)
    {
        CmpUIBit bit = GameResources.InstantiateResource<CmpUIBit>("UI/Cmps/cmpUIBit");
        bit.transform.SetParent(FXManager.FXUIParent, false);
        bit.StartCoroutine(bit.FlyCR(from, to, onArrive, time, curve));
    }

    IEnumerator FlyCR(Vector2 from, Vector2 to, Action onArrive, float time, AnimationCurve curve)
    {
        for (float t = 0f; t < time; t += Time.deltaTime)
        {
            float progress = curve.length > 0 ? curve.Evaluate(t / time) : t / time;
            transform.position = Vector2.LerpUnclamped(from, to, progress);
            yield return null;
        }
        transform.position = to;
        onArrive();
        Destroy(gameObject);
    }
}
