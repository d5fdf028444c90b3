/*
 * Drives a highlight tint and an optional scrolling pink mask in a shader, on either a
 * SpriteRenderer through a MaterialPropertyBlock or UI widgets through their own material copy. An
 * Init overload picks the target. Apply pushes the current fields to the sprite, while
 * OnWidgetRender writes them into the material handed to the widget's render callback. Highlight
 * coroutines only change the fields, so the sprite path shows them only when Apply runs.
 * UsePinkMask sets the mask state that both paths read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TinySprite
{

    public SpriteRenderer spriteRenderer;
    public MeshRenderer meshRenderer;
    public MaterialPropertyBlock propertyBlock;
    public Material customUIMat;
    public UIWidget widget;

    [Header("Properties On Shader")]
    public Color highlightColor = Color.white;
    /// <summary>
    /// Range only limits the Inspector slider; HighlightCR can write any value of curve output
    /// times highlightMax.
    /// </summary>
    [Range(-1f, 1f)]
    public float highlightAmount;

    public bool usePinkMask;
    public PinkMask currentPinkMask;

    [NonSerialized]
    public Coroutine currentEffectCR;
    public void Init(SpriteRenderer renderer)
    {
        spriteRenderer = renderer;
        propertyBlock = new MaterialPropertyBlock();
    }

    /// <summary>
    /// One material copy is shared by every widget in the list, but only the first widget gets the
    /// render callback, and the widget field stays unset. A null or empty list changes nothing.
    /// </summary>
    public void Init(List<UIWidget> widgets)
    {
        if (widgets != null && widgets.Count > 0)
        {
            // Copying keeps this instance's shader values off Game.TinySpriteMat and off
            // everything else that uses it.
            customUIMat = new Material(Game.TinySpriteMat);
            widgets[0].onRender = OnWidgetRender;
            for (int i = 0; i < widgets.Count; i++)
            {
                UIWidget widget = widgets[i];
                widget.material = customUIMat;
            }
        }
    }
    public void Init(UIWidget widget)
    {
        if(widget != null)
        {
            this.widget = widget;
            customUIMat = new Material(Game.TinySpriteMat);
            widget.material = customUIMat;
            widget.onRender = OnWidgetRender;
        }
    }

    public void Apply()
    {

        if (spriteRenderer != null)
        {
            // Reading the renderer's block first keeps properties set elsewhere instead of
            // clearing them.
            spriteRenderer.GetPropertyBlock(propertyBlock);
            propertyBlock.SetColor(highlightColorID, highlightColor);
            propertyBlock.SetFloat(highlightMultID, highlightAmount);
            // The mask applies only when it is enabled and has a texture. Otherwise the flag is
            // written as 0, which switches off a mask left from an earlier Apply.
            if (usePinkMask && currentPinkMask != null && currentPinkMask.texture != null)
            {
                propertyBlock.SetTexture(pinkMaskTexID, currentPinkMask.texture);
                propertyBlock.SetFloat(usePinkMaskID, 1f);
                propertyBlock.SetFloat(pinkMaskTransXID, currentPinkMask.pinkMaskTransX);
                propertyBlock.SetFloat(pinkMaskTransYID, currentPinkMask.pinkMaskTransY);

            }
            else
            {
                propertyBlock.SetFloat(usePinkMaskID, 0);
            }


            spriteRenderer.SetPropertyBlock(propertyBlock);
        }
    }

    /// <summary>
    /// Does the same as Apply, but sets the values directly on the given material.
    /// </summary>
    public void OnWidgetRender(Material mat)
    {
        mat.SetColor(highlightColorID, highlightColor);
        mat.SetFloat(highlightMultID, highlightAmount);

        if (usePinkMask && currentPinkMask != null && currentPinkMask.texture != null)
        {
            mat.SetTexture(pinkMaskTexID,currentPinkMask.texture);
            mat.SetFloat(usePinkMaskID, 1f);
            mat.SetFloat(pinkMaskTransXID, currentPinkMask.pinkMaskTransX);
            mat.SetFloat(pinkMaskTransYID, currentPinkMask.pinkMaskTransY);
        }
        else
        {
            mat.SetFloat(usePinkMaskID, 0);
        }
    }

    [Serializable]
    public class HighlightArgs
    {
        public Color color = Color.white;
        public float highlightMax;
        public float time;
        public AnimationCurve curve;
    }
    /// <summary>
    /// Looked up once by name and shared by all instances.
    /// </summary>
    public static int highlightColorID = Shader.PropertyToID("highlightColor");
    public static int highlightMultID = Shader.PropertyToID("highlightMult");

    public static int pinkMaskTexID = Shader.PropertyToID("_PinkMask");
    public static int usePinkMaskID = Shader.PropertyToID("_UsePinkMask");
    public static int pinkMaskTransXID = Shader.PropertyToID("_PinkMaskTransSpeedX");
    public static int pinkMaskTransYID = Shader.PropertyToID("_PinkMaskTransSpeedY");

    public Coroutine Highlight(HighlightArgs args, Action onFinished = null, float startDelay = 0)
    {
        Game.StopCR(ref currentEffectCR);
        this.currentEffectCR = Highlight(args.color, args.highlightMax, args.time, args.curve, onFinished, startDelay);
        return this.currentEffectCR;
    }

    public Coroutine Highlight(Color color, float highlightMax, float time, AnimationCurve curve = null, Action onFinished = null, float startDelay = 0)
    {
        Game.StopCR(ref currentEffectCR);
        this.currentEffectCR = Game.StartCR(HighlightCR(color, highlightMax, time, curve, onFinished, startDelay));
        return this.currentEffectCR;
    }

    /// <summary>
    /// Each frame, amount = t/time clamped to 0..1, reshaped by the curve if there is one, then
    /// scaled. For example, with time 0.5, highlightMax 0.8, no curve and 0.25s elapsed,
    /// highlightAmount is 0.4. If time is 0 or less, the loop is skipped.
    /// </summary>
    public IEnumerator HighlightCR(Color color, float highlightMax, float time, AnimationCurve curve = null, Action onFinished = null, float startDelay = 0)
    {
        if (startDelay > 0)
        {
            yield return new WaitForSeconds(startDelay);
        }
        highlightColor = color;
        float t = 0;
        while (t < time)
        {
            t += Time.deltaTime;
            float amount = Mathf.Clamp01(t / time);
            float value = curve != null ? curve.Evaluate(amount) : amount;
            highlightAmount = value * highlightMax;
            yield return null;
        }
        // The reset ignores where the curve ends. currentEffectCR is cleared before onFinished, so
        // a Highlight started from the callback keeps its new handle.
        highlightAmount = 0;
        highlightColor = Color.white;

        currentEffectCR = null;
        Utils.SafeInvoke(onFinished);
    }

    [Serializable]
    public class PinkMask
    {
        public Texture texture;
        public float pinkMaskTransX = 0.5f;
        public float pinkMaskTransY = 0.5f;
    }
    /// <summary>
    /// With use true and a null mask or one with no texture, Apply and OnWidgetRender still write
    /// the flag as 0.
    /// </summary>
    public void UsePinkMask(bool use, PinkMask pinkMask)
    {
        usePinkMask = use;
        if (use)
        {
            currentPinkMask = pinkMask;
        }
        else
        {
            currentPinkMask = null;
        }
    }
}
