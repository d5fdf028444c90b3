using System.Collections;
using UnityEngine;

/// <summary>
/// A line of text that slides in from the right, stays a moment and slides back out. Texts queue
/// up and show one after another.
/// </summary>
public class CmpTextSlideout : QueuedBanner<string>
{
    const float kSlideTime = 0.3f;
    const float kShowTime = 2f;
    static readonly Vector3 HiddenOffset = new Vector3(800f, 0f, 0f);

    public UILabel labelText;

    Vector3 shownPos;

    protected override void Awake()
    {
        shownPos = transform.localPosition;
        transform.localPosition = shownPos + HiddenOffset;
    }

    public void AddText(string text)
    {
        Enqueue(text);
    }

    protected override IEnumerator Show(string text)
    {
        labelText.text = text;
        yield return Coroutines.Move(transform, shownPos + HiddenOffset, shownPos, kSlideTime);
        yield return new WaitForSeconds(kShowTime);
        yield return Coroutines.Move(transform, shownPos, shownPos + HiddenOffset, kSlideTime);
    }
}
