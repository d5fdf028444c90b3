using UnityEngine;

/// <summary>
/// The warning over an enemy about to strike (pooled by UIManager from UI/Cmps/cmpAttackSymbol):
/// it follows the enemy and pulses until the hit lands or the enemy is gone.
/// </summary>
public class CmpAttackSymbol : MonoBehaviour
{
    static readonly Vector3 kOffset = new Vector3(0, 0.15f, 0);

    UISprite spriteSymbol;
    Transform target;

    public void Init()
    {
        spriteSymbol = transform.Find("spriteSymbol").GetComponent<UISprite>();
    }

    public void Follow(Transform _target)
    {
        target = _target;
        UIManager.UIFollowTarget(transform, target, kOffset);
    }

    void LateUpdate()
    {
        if (target == null)
            return;
        UIManager.UIFollowTarget(transform, target, kOffset);
        spriteSymbol.alpha = 0.5f + 0.5f * Mathf.Abs(Mathf.Sin(Game.Clock.time * 10f));
    }
}
