using System.Collections;
using UnityEngine;

/// <summary>
/// Banner for unlocked achievements. Achievements queue up and show one after another.
/// </summary>
public class CmpAchievementUnlocked : QueuedBanner<AchievementDef>
{
    const float kShowTime = 3f;

    public UILabel labelName;
    public UILabel labelDesc;
    public UISprite spriteIcon;

    public void AddAchievement(AchievementDef def)
    {
        Enqueue(def);
    }

    protected override IEnumerator Show(AchievementDef def)
    {
        labelName.text = def.name;
        labelDesc.text = def.desc;
        spriteIcon.spriteName = def.iconName;
        Game.SoundM.Play2DSound(E.SoundList.UIAchievementComplete);
        return FadeShown(new WaitForSeconds(kShowTime));
    }
}
