using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Banner for items found in a run. Items queue up and show one after another.
/// </summary>
public class CmpItemFound : MonoBehaviour
{
    const float FadeTime = 0.3f;
    const float ShowTime = 2f;

    public UILabel labelName;
    public UISprite spriteIcon;

    UIWidget widget;
    readonly Queue<UseItemDef> toShow = new Queue<UseItemDef>();
    bool showing;

    void Awake()
    {
        widget = GetComponent<UIWidget>();
        widget.alpha = 0f;
    }

    public void AddItemFound(UseItemDef def)
    {
        toShow.Enqueue(def);
        if (!showing)
            StartCoroutine(ShowCR());
    }

    IEnumerator ShowCR()
    {
        showing = true;
        while (toShow.Count > 0)
        {
            UseItemDef def = toShow.Dequeue();
            labelName.text = "Found " + def.name + "!";
            spriteIcon.atlas = Game.UI.itemAtlas;
            spriteIcon.spriteName = "itemIcon_" + def.id;
            yield return Coroutines.Fade(widget, 0f, 1f, FadeTime);
            yield return new WaitForSeconds(ShowTime);
            yield return Coroutines.Fade(widget, 1f, 0f, FadeTime);
        }
        showing = false;
    }
}
