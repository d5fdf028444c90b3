/*
 * NGUI button built on UIObject. It swaps to a "_over" sprite on hover and briefly on click, plays
 * hover and click sounds, and on click pops the scale of itself or its parent before calling
 * BulgeCallback and then ClickCallback. The pop coroutine sits in a static field shared by every
 * ButtonNGUI, so while any button pops, all clicks are ignored and the press and drag handlers
 * leave scales alone. Buttons with buttonClickIndex other than -1 show a child "spriteFlash"
 * during the click.
 */
using UnityEngine;
using System.Collections;

public class ButtonNGUI : UIObject
{
    /// <summary>
    /// Any value other than -1 requires a child named spriteFlash with a UISprite. Without one,
    /// Find returns null and Awake throws.
    /// </summary>
    public int buttonClickIndex = -1;

    #region Sprite
    [System.NonSerialized]
    public UISprite sprite = null;
    /// <summary>
    /// None keeps the sprite's own color. Any other value indexes GameDetails.UIColors for a hex
    /// string.
    /// </summary>
    public E.UIColors overrideStartColor;
    #endregion

    public E.SoundList overrideClickSound = E.SoundList.Default;
    /// <summary>
    /// Set during GraphicSwap so that a hover exit in that 0.25 seconds does not revert the sprite
    /// early.
    /// </summary>
    bool justClicked = false;
    string spriteName = string.Empty;

    UISprite spriteFlash;

    public System.Action ClickCallback;
    public System.Action BulgeCallback;

    /// <summary>
    /// Static, so one running pop blocks clicks and scale resets on every button.
    /// </summary>
    public static Coroutine popCoroutine;
    public const float POP_AMOUNT = 0.3f;
    public const float POP_TIME = 0.2f;
    public Vector3 originalScale;

    public bool hasOver = true;
    public bool dontRunPopOnClick;

    [System.NonSerialized]
    public bool ignoreGraphicSwap = false;

    public override void Update()
    {
        base.Update();
    }

    public override void Awake()
    {
        base.Awake();

        if (GetComponent<UISprite>() != null)
        {
            spriteName = GetComponent<UISprite>().spriteName;
            sprite = GetComponent<UISprite>();
        }
        justClicked = false;
        if (buttonClickIndex != -1)
        {
            spriteFlash = transform.Find("spriteFlash").GetComponent<UISprite>();
            SetFlash(false);
        }
        if (sprite)
            sprite.color = overrideStartColor == E.UIColors.None ? sprite.color : Utils.HexToColor(GameDetails.UIColors[(int)overrideStartColor]);
    }

    void OnHover(bool isOver)
    {
        if (ignoreGraphicSwap) return;
        // Swaps only when Awake found a UISprite name and hasOver is set. A sprite named "btn"
        // shows "btn_over".
        if (spriteName != string.Empty && hasOver)
        {
            if (isOver)
            {
                Game.SoundM.Play2DSound(E.SoundList.UIHover, 0.5f, 1.0f);
                sprite.spriteName = spriteName + "_over";
            }
            else if (!justClicked)
            {
                sprite.spriteName = spriteName;
            }
        }
    }

    void OnPress(bool pressed)
    {
        pressedOrDraging = pressed;
        // Restores the starting scale on release only when no pop is running, leaving the scale to
        // the pop otherwise.
        if (!pressed && popCoroutine == null)
        {
            if (popParentOnClick)
            {
                transform.parent.localScale = startingScale;
            }
            else
            {
                transform.localScale = startingScale;
            }
        }
    }

    void OnDrop()
    {
        pressedOrDraging = false;
        if (popCoroutine == null)
        {
            if (popParentOnClick)
            {
                transform.parent.localScale = startingScale;
            }
            else
            {
                transform.localScale = startingScale;
            }
        }
    }
    
    void OnDragStart()
    {
        pressedOrDraging = true;
    }

    void OnDragOut(GameObject dragged)
    {
        pressedOrDraging = false;
        if (popCoroutine == null)
        {
            if (popParentOnClick)
            {
                transform.parent.localScale = startingScale;
            }
            else
            {
                transform.localScale = startingScale;
            }
        }
    }

    public virtual void OnClick()
    {
        if (popCoroutine != null)
        {
            return;
        }

        // Default maps to ButtonClickChunk.
        E.SoundList clickSound = overrideClickSound == E.SoundList.Default ? E.SoundList.ButtonClickChunk : overrideClickSound;


        Game.SoundM.Play2DSound(clickSound, 1.0f, 1.0f);

        if (spriteName != string.Empty && hasOver)
        {
            StartCoroutine(GraphicSwap());
        }
        SetFlash(true);
        // Without the pop, the callbacks fire at once inside this call. Both paths clear
        // popCoroutine first and call BulgeCallback before ClickCallback.
        if(dontRunPopOnClick)
        {
            popCoroutine = null;
            Utils.SafeInvoke(BulgeCallback);
            Utils.SafeInvoke(ClickCallback);
            SetFlash(false);
        }
        else
        {
            popCoroutine = Coroutines.Pop(popParentOnClick ? transform.parent : transform, POP_TIME, POP_AMOUNT, () =>
            {
                // Cleared before the callbacks, so a callback that clicks again is not ignored.
                popCoroutine = null;
                Utils.SafeInvoke(BulgeCallback);
                Utils.SafeInvoke(ClickCallback);
                SetFlash(false);
            });
        }
    }
    
    IEnumerator GraphicSwap()
    {
        justClicked = true;
        // When swapping is ignored, justClicked is still set and then cleared in the same frame.
        if (!ignoreGraphicSwap)
        {
            sprite.spriteName = spriteName + "_over";
            yield return new WaitForSeconds(0.25f);
            sprite.spriteName = spriteName;
        }
        justClicked = false;
    }

    /// <summary>
    /// Set the button sprite at runtime to be a sprite from the atlas.
    /// Then set the spriteName var to equal that too, so later on when
    /// we need to set it back, or if it gets "hovered", it doesn't revert
    /// to some other sprite.
    /// </summary>
    /// <param name="name"></param>
    public void SetButtonSprite(string name)
    {
        spriteName = name;
        sprite.spriteName = spriteName;
    }

    /// <summary>
    /// Change the button's color by passing in hexValue.
    /// </summary>
    /// <param name="hexValue"></param>
    public void SetButtonColor(string hexValue)
    {
        sprite.color = Utils.HexToColor(hexValue);
    }

    public void SetFlash(bool isActive)
    {
        if (spriteFlash != null)
        {
            // Does nothing for buttons without a flash child.
            spriteFlash.gameObject.SetActive(isActive);
        }
    }

}
