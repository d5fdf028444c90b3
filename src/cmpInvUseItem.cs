using UnityEngine;

/// <summary>
/// One cell of the holiday shop's grid (its itemPrefab): a use item or a piece of gear with its
/// icon, how many the player holds of the most they may and its Epic price. The cell's root is the
/// button (ButtonNGUI, with its frame as UISprite); children spriteIcon and labelAmount.
/// </summary>
public class cmpInvUseItem
{
    public UseItemDef useItemDef;
    public GearDef gearDef;
    public int currentAmount;
    public int maxAmount;
    public int price;
    public int index;
    public ButtonNGUI button;

    UISprite frame;
    UISprite icon;
    UILabel labelAmount;

    public cmpInvUseItem(Transform t, int _index)
    {
        index = _index;
        button = t.GetComponent<ButtonNGUI>();
        frame = t.GetComponent<UISprite>();
        icon = t.GetChildSprite("spriteIcon");
        labelAmount = t.GetChildLabel("labelAmount");
    }

    public void SetFromDef(UseItemDef def)
    {
        useItemDef = def;
        gearDef = null;
        currentAmount = def.GetQuantity();
        maxAmount = Game.UseItemM.GetMaxQuantity(def);
        price = def.cost;
        icon.atlas = Game.UI.itemAtlas;
        icon.spriteName = "itemIcon_" + def.id;
        labelAmount.text = currentAmount + "/" + maxAmount;
    }

    public void SetFromDef(GearDef def)
    {
        gearDef = def;
        useItemDef = null;
        currentAmount = def.GetIsOwned() ? 1 : 0;
        maxAmount = 1;
        price = def.cost;
        icon.atlas = Game.UI.gearAtlas;
        icon.spriteName = "gearIcon_" + def.id;
        labelAmount.text = currentAmount == 1 ? "Owned" : string.Empty;
    }

    public void SetFrameColor(bool selected)
    {
        frame.color = selected ? Colors.UIYellow : Color.white;
    }
}
