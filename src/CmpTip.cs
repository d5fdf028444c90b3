using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tip with an icon, shown for the tip's display time or until CloseText closes it. Tips queue up
/// and show one after another.
/// </summary>
public class CmpTip : MonoBehaviour
{
    const float FadeTime = 0.3f;

    public UILabel labelText;
    public UISprite spriteIcon;

    UIWidget widget;
    readonly Queue<MapNodeTipInfo> toShow = new Queue<MapNodeTipInfo>();
    MapNodeTipInfo current;
    bool closeCurrent;

    void Awake()
    {
        widget = GetComponent<UIWidget>();
        widget.alpha = 0f;
    }

    public void Add(MapNodeTipInfo tip)
    {
        toShow.Enqueue(tip);
        if (current == null)
            StartCoroutine(ShowCR());
    }

    /// <summary>
    /// Closes the tip on show when its text is the one given, or whatever its text with none.
    /// </summary>
    public void CloseText(string text)
    {
        if (current != null && (text == string.Empty || text == current.text))
            closeCurrent = true;
    }

    IEnumerator ShowCR()
    {
        while (toShow.Count > 0)
        {
            current = toShow.Dequeue();
            closeCurrent = false;
            labelText.text = current.text;
            spriteIcon.spriteName = current.spriteName;
            yield return Coroutines.Fade(widget, 0f, 1f, FadeTime);
            for (float t = 0f; t < current.displayTime && !closeCurrent; t += Time.deltaTime)
                yield return null;
            yield return Coroutines.Fade(widget, 1f, 0f, FadeTime);
        }
        current = null;
    }
}
