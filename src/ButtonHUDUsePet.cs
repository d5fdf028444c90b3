using UnityEngine;

/// <summary>
/// The HUD button for the pet's action: shown while a pet that has an action is equipped and pets
/// are allowed; it fills as the pet's cooldown runs out, and a tap then does the action.
/// </summary>
public class ButtonHUDUsePet : ButtonNGUI
{
    public UISprite spriteCooldown;
    public GameObject spriteFrozen;

    bool frozen;

    public override void Awake()
    {
        base.Awake();
        dontRunPopOnClick = true;
        ClickCallback = DoAction;
    }

    public void Init()
    {
        PetDef pet = Game.PetM.GetEquippedPetDef();
        gameObject.SetActive(pet != null && pet.GetLevel() > 0 && !Game.GetRule(ModeRules.NoPets));
        if (pet != null)
            SetButtonSprite("petIcon_" + pet.id);
        SetFrozen(false);
    }

    public void SetFrozen(bool isFrozen)
    {
        frozen = isFrozen;
        spriteFrozen.SetActive(frozen);
    }

    public override void Update()
    {
        base.Update();
        spriteCooldown.fillAmount = Ready() ? 0f : Mathf.Clamp01(Game.PetM.GetPetCooldown() / Mathf.Max(0.01f, Game.PetM.GetPetCooldown(true)));
    }

    bool Ready()
    {
        return Game.PetM.GetDoesPetHaveAction() && Game.PetM.GetPetCooldown() <= 0f;
    }

    void DoAction()
    {
        if (!frozen && Ready())
        {
            Game.PetM.DoPetAction();
            Game.UI.hud.CheckUseArrows();
        }
    }
}
