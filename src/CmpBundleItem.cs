using UnityEngine;

/// <summary>
/// One item of a bundle offer's grid: its icon and amount.
/// </summary>
public class CmpBundleItem : MonoBehaviour
{
    public UISprite spriteIcon;
    public UILabel labelAmount;

    public void SetContent(UIAtlas atlas, string spriteName, string amountText)
    {
        spriteIcon.atlas = atlas;
        spriteIcon.spriteName = spriteName;
        labelAmount.text = amountText;
    }
}
