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
        float delay = 1f / Mathf.Max(1, charsPerSecond);
        while (mCurrentOffset < mFullText.Length && mNextChar <= mTime)
        {
            // Markup such as [ff0000] or [-] appears whole, with the character after it.
            while (SkipSymbol(mFullText, ref mCurrentOffset)) { }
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

    /// <summary>Steps over the NGUI markup symbol at index, if one starts there.</summary>
    static bool SkipSymbol(string text, ref int index)
    {
        if (index >= text.Length || text[index] != '[') return false;
        int close = text.IndexOf(']', index + 1);
        if (close < 0) return false;
        string sym = text.Substring(index + 1, close - index - 1);
        bool known = sym == "-" || sym.StartsWith("url=");
        string plain = sym.StartsWith("/") ? sym.Substring(1) : sym;
        if (plain == "b" || plain == "i" || plain == "u" || plain == "s" || plain == "c" || plain == "t"
            || plain == "sub" || plain == "sup" || plain == "url") known = true;
        if ((sym.Length == 2 || sym.Length == 6 || sym.Length == 8) && IsHex(sym)) known = true;
        if (!known) return false;
        index = close + 1;
        return true;
    }

    static bool IsHex(string s)
    {
        foreach (char c in s)
        {
            if (!System.Uri.IsHexDigit(c)) return false;
        }
        return true;
    }
}
