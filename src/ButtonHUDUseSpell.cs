using UnityEngine;

/// <summary>
/// A HUD button for an equipped spell (buttonSpell0..2): it shows the spell, its mana cost and
/// cooldown, dimmed while it cannot be cast; a tap casts it when there is mana for it.
/// </summary>
public class ButtonHUDUseSpell : ButtonNGUI
{
    public UILabel labelCost;
    public UISprite spriteCooldown;
    public GameObject spriteGoop;
    public GameObject spriteFrozen;

    int spellId = -1;
    int slot;
    bool gooed;
    bool frozen;

    public override void Awake()
    {
        base.Awake();
        dontRunPopOnClick = true;
        ClickCallback = Cast;
        slot = name[name.Length - 1] - '0';
    }

    public void Init()
    {
        SpellDef def = Game.SpellM.GetSpellById(Game.PlayerM.CurPlayer.curSpells[slot]);
        spellId = def == null ? -1 : def.id;
        gameObject.SetActive(def != null);
        if (def == null)
            return;
        SetButtonSprite("spellIcon_" + spellId);
        labelCost.text = def.manaCost.ToString();
        SetMudGoop(false);
        SetFrozen(false);
        UpdateCooldown();
    }

    public void UpdateCooldown()
    {
        if (spellId == -1)
            return;
        spriteCooldown.fillAmount = Game.SpellM.GetCooldownPercent(spellId);
        sprite.alpha = Game.SpellM.CanCast(spellId) && !gooed && !frozen ? 1f : 0.5f;
    }

    public void SetMudGoop(bool isGooed)
    {
        gooed = isGooed && spellId != -1;
        spriteGoop.SetActive(gooed);
    }

    public void SetFrozen(bool isFrozen)
    {
        frozen = isFrozen && spellId != -1;
        spriteFrozen.SetActive(frozen);
    }

    public override void Update()
    {
        base.Update();
        UpdateCooldown();
    }

    void Cast()
    {
        if (spellId != -1 && !gooed && !frozen)
            Game.SpellM.UseSpell(spellId, false, slot);
    }
}
