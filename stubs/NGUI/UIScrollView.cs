// Stands in for NGUI's UIScrollView: a dragged view over its content.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    Vector3 mStartPos;
    bool mStartSet;

    void Awake()
    {
        mStartPos = transform.localPosition;
        mStartSet = true;
    }

    /// <summary>Puts the view back where it started, showing the start of its content.</summary>
    public void ResetPosition()
    {
        if (mStartSet) transform.localPosition = mStartPos;
    }
}
