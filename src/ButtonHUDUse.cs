using UnityEngine;

/// <summary>
/// Base of the HUD buttons that use what they hold (id, -1 for nothing): an item or a spell. Goo
/// or frost on the button blocks a tap while it lasts.
/// </summary>
public abstract class ButtonHUDUse : ButtonNGUI
{
    public UISprite spriteCooldown;
    public GameObject spriteGoop;
    public GameObject spriteFrozen;

    protected int id = -1;
    bool gooed;
    bool frozen;

    public override void Awake()
    {
        base.Awake();
        dontRunPopOnClick = true;
        ClickCallback = () =>
        {
            if (id != -1 && !gooed && !frozen)
                Use();
        };
    }

    protected abstract void Use();

    protected bool Blocked()
    {
        return gooed || frozen;
    }

    public void SetMudGoop(bool isGooed)
    {
        gooed = isGooed && id != -1;
        spriteGoop.SetActive(gooed);
    }

    public void SetFrozen(bool isFrozen)
    {
        frozen = isFrozen && id != -1;
        spriteFrozen.SetActive(frozen);
    }
}
