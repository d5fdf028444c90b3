using System.Collections;
using UnityEngine;

/// <summary>
/// A tip with an icon, shown for the tip's display time or until CloseText closes it. Tips queue up
/// and show one after another.
/// </summary>
public class CmpTip : QueuedBanner<MapNodeTipInfo>
{
    public UILabel labelText;
    public UISprite spriteIcon;

    MapNodeTipInfo current;
    bool closeCurrent;

    public void Add(MapNodeTipInfo tip)
    {
        Enqueue(tip);
    }

    /// <summary>
    /// Closes the tip on show when its text is the one given, or whatever its text with none.
    /// </summary>
    public void CloseText(string text)
    {
        if (current != null && (text == string.Empty || text == current.text))
            closeCurrent = true;
    }

    protected override IEnumerator Show(MapNodeTipInfo tip)
    {
        current = tip;
        closeCurrent = false;
        labelText.text = tip.text;
        spriteIcon.spriteName = tip.spriteName;
        yield return FadeShown(WaitShown());
        current = null;
    }

    IEnumerator WaitShown()
    {
        for (float t = 0f; t < current.displayTime && !closeCurrent; t += Time.deltaTime)
            yield return null;
    }
}
