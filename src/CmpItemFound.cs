using System.Collections;
using UnityEngine;

/// <summary>
/// Banner for items found in a run. Items queue up and show one after another.
/// </summary>
public class CmpItemFound : QueuedBanner<UseItemDef>
{
    const float kShowTime = 2f;

    public UILabel labelName;
    public UISprite spriteIcon;

    public void AddItemFound(UseItemDef def)
    {
        Enqueue(def);
    }

    protected override IEnumerator Show(UseItemDef def)
    {
        labelName.text = "Found " + Name(def) + "!";
        spriteIcon.atlas = Game.UI.itemAtlas;
        spriteIcon.spriteName = "itemIcon_" + def.id;
        return FadeShown(new WaitForSeconds(kShowTime));
    }

    // What a drop id stands for (Game.ProcessLootDrops): a chest of tier 1-3 (2000-2002), a common
    // (1000) or epic (1001) rune.
    static string Name(UseItemDef def)
    {
        if (def.id >= 2000)
            return LootChestManager.GetDefString(LootChestTier.LootChestTier1 + (def.id - 2000), LootChest.DefValues.name);
        if (def.id >= 1000)
            return (def.id == 1000 ? RuneRarity.Common : RuneRarity.Epic) + " Rune";
        return def.name;
    }
}
