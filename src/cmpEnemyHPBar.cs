using UnityEngine;

/// <summary>
/// The HP bar over a hurt enemy (pooled by UIManager from UI/Cmps/cmpHPBar): its fill shows the
/// life left and it follows the enemy on screen.
/// </summary>
public class cmpEnemyHPBar : CmpFollowTarget
{
    UISprite spriteFill;

    protected override Vector3 Offset
    {
        get { return new Vector3(0, 0.1f, 0); }
    }

    public void Init()
    {
        spriteFill = transform.Find("spriteFill").GetComponent<UISprite>();
    }

    public void SetValue(float percent)
    {
        spriteFill.fillAmount = percent;
    }
}
