using UnityEngine;

public static class TinyCameraExtensions
{
    /// <summary>
    /// The mouse (or touch) position in this camera's world, at z 0.
    /// </summary>
    public static Vector3 GetWorldMouse(this Camera cam)
    {
        Vector3 pos = cam.ScreenToWorldPoint(Input.mousePosition);
        pos.z = 0f;
        return pos;
    }

    /// <summary>
    /// The area this camera sees, in world space.
    /// </summary>
    public static Bounds GetWorldBounds(this Camera cam)
    {
        Vector3 min = cam.ViewportToWorldPoint(Vector3.zero);
        Vector3 max = cam.ViewportToWorldPoint(Vector3.one);
        return new Bounds((min + max) * 0.5f, new Vector3(max.x - min.x, max.y - min.y, 0f));
    }
}
