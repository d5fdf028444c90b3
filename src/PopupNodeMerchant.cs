using UnityEngine;

/// <summary>
/// A merchant node of the world map: the merchant's words (the node's description). MapManager has already handed over what
/// the node hides before this opens.
/// </summary>
public class PopupNodeMerchant : NGUIPopup
{
    public UILabel labelName;
    public UILabel labelText;

    public void SetValue(MapNodeDef node)
    {
        labelName.text = node.name;
        labelText.text = node.desc;
    }
}
