// Stands in for NGUI's UITweener: the base of the Tween* components, which play from `from` to
// `to` once over `duration` seconds of real time, then disable themselves.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;

    float mFactor;
    bool mStarted;

    protected void Update()
    {
        float delta = Time.unscaledDeltaTime;
        if (!mStarted)
        {
            mStarted = true;
            delta = 0f;
        }
        mFactor += (duration > 0f) ? delta / duration : 1f;
        if (duration == 0f || mFactor >= 1f)
        {
            mFactor = 1f;
            OnUpdate(1f);
            enabled = false;
        }
        else
        {
            OnUpdate(mFactor);
        }
    }

    protected void OnDisable()
    {
        mStarted = false;
    }

    /// <summary>Rewinds to the start value; the tween plays again while enabled.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = 0f;
        OnUpdate(0f);
    }

    /// <summary>Sets the tweened value for the factor 0 (from) to 1 (to).</summary>
    protected abstract void OnUpdate(float factor);
}
