using UnityEngine;

/// <summary>
/// A HUD button for one use item: buttonItem0..2 hold the equipped slots, buttonItem3 the special
/// item bought in the dungeon hub. It shows the item, how many are left and its cooldown; a tap
/// uses one, unless the button is gooed or frozen.
/// </summary>
public class ButtonHUDUseItem : ButtonNGUI
{
    public UILabel labelQty;
    public UISprite spriteCooldown;
    public GameObject spriteGoop;
    public GameObject spriteFrozen;

    int itemId = -1;
    bool isSpecial;
    bool gooed;
    bool frozen;

    public override void Awake()
    {
        base.Awake();
        dontRunPopOnClick = true;
        ClickCallback = Use;
    }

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
    void SetItem(int id)
    {
        itemId = Game.UseItemM.GetItemById(id) == null ? -1 : id;
        if (!isSpecial)
            gameObject.SetActive(itemId != -1);
        sprite.alpha = itemId == -1 ? 0f : 1f;
        labelQty.gameObject.SetActive(itemId != -1 && !isSpecial);
        spriteCooldown.gameObject.SetActive(itemId != -1);
        if (itemId != -1)
            SetButtonSprite("itemIcon_" + itemId);
        SetMudGoop(false);
        SetFrozen(false);
        Refresh();
    }

    public void SetMudGoop(bool isGooed)
    {
        gooed = isGooed && itemId != -1;
        spriteGoop.SetActive(gooed);
    }

    public void SetFrozen(bool isFrozen)
    {
        frozen = isFrozen && itemId != -1;
        spriteFrozen.SetActive(frozen);
    }

    public override void Update()
    {
        base.Update();
        if (isSpecial && SpecialId() != itemId)
            SetItem(SpecialId());
        Refresh();
    }

    void Refresh()
    {
        if (itemId == -1)
            return;
        labelQty.text = Game.UseItemM.GetItemQuantity(itemId).ToString();
        spriteCooldown.fillAmount = Game.UseItemM.GetCooldownPercent(itemId);
    }

    void Use()
    {
        if (itemId != -1 && !gooed && !frozen && Game.UseItemM.UseItem(itemId))
            Refresh();
    }
}
