using System.Collections;
using UnityEngine;

/// <summary>
/// Banner for items found in a run. Items queue up and show one after another.
/// </summary>
public class CmpItemFound : QueuedBanner<UseItemDef>
{
    const float ShowTime = 2f;

    public UILabel labelName;
    public UISprite spriteIcon;

    public void AddItemFound(UseItemDef def)
    {
        Enqueue(def);
    }

    protected override IEnumerator Show(UseItemDef def)
    {
        labelName.text = "Found " + def.name + "!";
        spriteIcon.atlas = Game.UI.itemAtlas;
        spriteIcon.spriteName = "itemIcon_" + def.id;
        return FadeShown(new WaitForSeconds(ShowTime));
    }
}
