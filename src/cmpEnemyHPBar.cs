using UnityEngine;

/// <summary>
/// The HP bar over a hurt enemy (pooled by UIManager from UI/Cmps/cmpHPBar): its fill shows the
/// life left and it follows the enemy on screen.
/// </summary>
public class cmpEnemyHPBar : MonoBehaviour
{
    static readonly Vector3 kOffset = new Vector3(0, 0.1f, 0);

    UISprite spriteFill;
    Transform target;

    public void Init()
    {
        spriteFill = transform.Find("spriteFill").GetComponent<UISprite>();
    }

    public void Follow(Transform _target)
    {
        target = _target;
        UIManager.UIFollowTarget(transform, target, kOffset);
    }

    public void SetValue(float percent)
    {
        spriteFill.fillAmount = percent;
    }

    void LateUpdate()
    {
        if (target != null)
            UIManager.UIFollowTarget(transform, target, kOffset);
    }
}
