using UnityEngine;

/// <summary>
/// The warning over an enemy about to strike (pooled by UIManager from UI/Cmps/cmpAttackSymbol):
/// it follows the enemy and pulses until the hit lands or the enemy is gone.
/// </summary>
public class CmpAttackSymbol : CmpFollowTarget
{
    UISprite spriteSymbol;

    protected override Vector3 Offset
    {
        get { return new Vector3(0, 0.15f, 0); }
    }

    public void Init()
    {
        spriteSymbol = transform.Find("spriteSymbol").GetComponent<UISprite>();
    }

    protected override void LateUpdate()
    {
        base.LateUpdate();
        if (target != null)
            spriteSymbol.alpha = 0.5f + 0.5f * Mathf.Abs(Mathf.Sin(Game.Clock.time * 10f));
    }
}
