using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the banners that show what is added to them one after another (Show shows one item).
/// A banner starts hidden: its widget's alpha is 0 until FadeShown fades it in.
/// </summary>
public abstract class QueuedBanner<T> : MonoBehaviour
{
    const float kFadeTime = 0.3f;

    protected UIWidget widget;
    readonly Queue<T> toShow = new Queue<T>();
    bool showing;

    protected virtual void Awake()
    {
        widget = GetComponent<UIWidget>();
        widget.alpha = 0f;
    }

    protected void Enqueue(T item)
    {
        toShow.Enqueue(item);
        if (!showing)
            StartCoroutine(ShowCR());
    }

    IEnumerator ShowCR()
    {
        showing = true;
        while (toShow.Count > 0)
            yield return Show(toShow.Dequeue());
        showing = false;
    }

    protected abstract IEnumerator Show(T item);

    /// <summary>
    /// Fades the widget in, waits for hold (a yield instruction or a coroutine), fades it out.
    /// </summary>
    protected IEnumerator FadeShown(object hold)
    {
        yield return Coroutines.Fade(widget, 0f, 1f, kFadeTime);
        yield return hold;
        yield return Coroutines.Fade(widget, 1f, 0f, kFadeTime);
    }
}
