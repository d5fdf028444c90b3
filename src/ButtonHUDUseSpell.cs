using UnityEngine;

/// <summary>
/// A HUD button for an equipped spell (buttonSpell0..2): it shows the spell, its mana cost and
/// cooldown, dimmed while it cannot be cast; a tap casts it when there is mana for it.
/// </summary>
public class ButtonHUDUseSpell : ButtonHUDUse
{
    public UILabel labelCost;

    int slot;

    public override void Awake()
    {
        base.Awake();
        slot = name[name.Length - 1] - '0';
    }

    public void Init()
    {
        SpellDef def = Game.SpellM.GetSpellById(Game.PlayerM.CurPlayer.curSpells[slot]);
        id = def == null ? -1 : def.id;
        gameObject.SetActive(def != null);
        if (def == null)
            return;
        SetButtonSprite("spellIcon_" + id);
        labelCost.text = def.manaCost.ToString();
        SetMudGoop(false);
        SetFrozen(false);
        UpdateCooldown();
    }

    public void UpdateCooldown()
    {
        if (id == -1)
            return;
        spriteCooldown.fillAmount = Game.SpellM.GetCooldownPercent(id);
        sprite.alpha = Game.SpellM.CanCast(id) && !Blocked() ? 1f : 0.5f;
    }

    public override void Update()
    {
        base.Update();
        UpdateCooldown();
    }

    protected override void Use()
    {
        Game.SpellM.UseSpell(id, false, slot);
    }
}
