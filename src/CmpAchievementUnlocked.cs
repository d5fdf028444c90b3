using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Banner for unlocked achievements. Achievements queue up and show one after another.
/// </summary>
public class CmpAchievementUnlocked : MonoBehaviour
{
    const float FadeTime = 0.3f;
    const float ShowTime = 3f;

    public UILabel labelName;
    public UILabel labelDesc;
    public UISprite spriteIcon;

    UIWidget widget;
    readonly Queue<AchievementDef> toShow = new Queue<AchievementDef>();
    bool showing;

    void Awake()
    {
        widget = GetComponent<UIWidget>();
        widget.alpha = 0f;
    }

    public void AddAchievement(AchievementDef def)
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
            AchievementDef def = toShow.Dequeue();
            labelName.text = def.name;
            labelDesc.text = def.desc;
            spriteIcon.spriteName = def.iconName;
            Game.SoundM.Play2DSound(E.SoundList.UIAchievementComplete);
            yield return Coroutines.Fade(widget, 0f, 1f, FadeTime);
            yield return new WaitForSeconds(ShowTime);
            yield return Coroutines.Fade(widget, 1f, 0f, FadeTime);
        }
        showing = false;
    }
}
