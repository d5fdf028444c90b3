using UnityEngine;

/// <summary>
/// Base of the pooled UI parts that follow an enemy on screen (UIManager.UIFollowTarget), Offset
/// above it, from Follow until the enemy is gone.
/// </summary>
public abstract class CmpFollowTarget : MonoBehaviour
{
    protected Transform target;

    protected abstract Vector3 Offset { get; }

    public void Follow(Transform _target)
    {
        target = _target;
        UIManager.UIFollowTarget(transform, target, Offset);
    }

    protected virtual void LateUpdate()
    {
        if (target != null)
            UIManager.UIFollowTarget(transform, target, Offset);
    }
}
