using UnityEngine;

/// <summary>
/// A HUD button for one use item: buttonItem0..2 hold the equipped slots, buttonItem3 the special
/// item bought in the dungeon hub. It shows the item, how many are left and its cooldown; a tap
/// uses one, unless the button is gooed or frozen.
/// </summary>
public class ButtonHUDUseItem : ButtonHUDUse
{
    public UILabel labelQty;

    bool isSpecial;

    public void Init()
    {
        isSpecial = false;
        SetItem(Game.PlayerM.CurPlayer.curUseItems[name[name.Length - 1] - '0']);
    }

    public void InitSpecial()
    {
        isSpecial = true;
        SetItem(SpecialId());
    }

    static int SpecialId()
    {
        return Game.PlayerM.specialItemParameter == 1 ? Game.PlayerM.specialItemId : -1;
    }

    /// <summary>
    /// An empty slot hides its button; the special button stays on and shows its item once one is
    /// bought.
    /// </summary>
    void SetItem(int itemId)
    {
        id = Game.UseItemM.GetItemById(itemId) == null ? -1 : itemId;
        if (!isSpecial)
            gameObject.SetActive(id != -1);
        sprite.alpha = id == -1 ? 0f : 1f;
        labelQty.gameObject.SetActive(id != -1 && !isSpecial);
        spriteCooldown.gameObject.SetActive(id != -1);
        if (id != -1)
            SetButtonSprite("itemIcon_" + id);
        SetMudGoop(false);
        SetFrozen(false);
        Refresh();
    }

    public override void Update()
    {
        base.Update();
        if (isSpecial && SpecialId() != id)
            SetItem(SpecialId());
        Refresh();
    }

    void Refresh()
    {
        if (id == -1)
            return;
        labelQty.text = Game.UseItemM.GetItemQuantity(id).ToString();
        spriteCooldown.fillAmount = Game.UseItemM.GetCooldownPercent(id);
    }

    protected override void Use()
    {
        if (Game.UseItemM.UseItem(id))
            Refresh();
    }
}
