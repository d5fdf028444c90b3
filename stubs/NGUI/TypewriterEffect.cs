// Stands in for NGUI's TypewriterEffect: reveals its UILabel's text a character at a time.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;

    /// <summary>Called once the whole text shows.</summary>
    public System.Action finishCallBack;

    UILabel mLabel;
    string mFullText = "";
    int mCurrentOffset;
    float mTime;
    float mNextChar;
    bool mReset = true;
    bool mActive;

    void OnEnable()
    {
        mReset = true;
        mActive = true;
    }

    void OnDisable()
    {
        Finish();
    }

    /// <summary>Starts the reveal over from the label's current text.</summary>
    public void ResetToBeginning()
    {
        Finish();
        mReset = true;
        mActive = true;
        Update();
    }

    void Update()
    {
        if (!mActive) return;
        if (mReset)
        {
            mReset = false;
            mCurrentOffset = 0;
            mTime = 0f;
            mNextChar = 0f;
            mLabel = GetComponent<UILabel>();
            mFullText = mLabel.text;
        }
        else
        {
            mTime += Time.unscaledDeltaTime;
        }
        // Every character gets this same delay, whereas NGUI's TypewriterEffect also steps over
        // embedded markup symbols at once and can add extra delay after periods and new lines.
        float delay = 1f / Mathf.Max(1, charsPerSecond);
        while (mCurrentOffset < mFullText.Length && mNextChar <= mTime)
        {
            ++mCurrentOffset;
            mNextChar += delay;
        }
        if (mCurrentOffset >= mFullText.Length)
        {
            mLabel.text = mFullText;
            mActive = false;
            if (finishCallBack != null) finishCallBack();
        }
        else
        {
            mLabel.text = mFullText.Substring(0, mCurrentOffset);
        }
    }

    /// <summary>Shows the whole text at once.</summary>
    void Finish()
    {
        if (!mActive) return;
        mActive = false;
        if (!mReset)
        {
            mCurrentOffset = mFullText.Length;
            mLabel.text = mFullText;
        }
        if (finishCallBack != null) finishCallBack();
    }
}
