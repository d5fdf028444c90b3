// Stands in for NGUI's UILabel: a widget holding a text (no font layout).
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;
    [SerializeField] Color mEffectColor = Color.black;

    /// <summary>Never null: NGUI keeps an empty string instead.</summary>
    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set { mFontSize = value; }
    }

    /// <summary>Colour of the outline or shadow.</summary>
    public Color effectColor
    {
        get { return mEffectColor; }
        set { mEffectColor = value; }
    }
}
