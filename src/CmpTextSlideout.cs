using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A line of text that slides in from the right, stays a moment and slides back out. Texts queue
/// up and show one after another.
/// </summary>
public class CmpTextSlideout : MonoBehaviour
{
    const float SlideTime = 0.3f;
    const float ShowTime = 2f;
    static readonly Vector3 HiddenOffset = new Vector3(800f, 0f, 0f);

    public UILabel labelText;

    Vector3 shownPos;
    readonly Queue<string> toShow = new Queue<string>();
    bool showing;

    void Awake()
    {
        shownPos = transform.localPosition;
        transform.localPosition = shownPos + HiddenOffset;
    }

    public void AddText(string text)
    {
        toShow.Enqueue(text);
        if (!showing)
            StartCoroutine(ShowCR());
    }

    IEnumerator ShowCR()
    {
        showing = true;
        while (toShow.Count > 0)
        {
            labelText.text = toShow.Dequeue();
            yield return Coroutines.Move(transform, shownPos + HiddenOffset, shownPos, SlideTime);
            yield return new WaitForSeconds(ShowTime);
            yield return Coroutines.Move(transform, shownPos, shownPos + HiddenOffset, SlideTime);
        }
        showing = false;
    }
}
