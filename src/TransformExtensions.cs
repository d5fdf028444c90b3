using UnityEngine;

public static class TransformExtensions
{
    /// <summary>
    /// Sets the world x position.
    /// </summary>
    public static void SetX(this Transform t, float x)
    {
        Vector3 p = t.position;
        t.position = new Vector3(x, p.y, p.z);
    }

    public static void SetY(this Transform t, float y)
    {
        Vector3 p = t.position;
        t.position = new Vector3(p.x, y, p.z);
    }

    /// <summary>
    /// Zero local position and rotation, unit local scale.
    /// </summary>
    public static void Reset(this Transform t)
    {
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
    }

    /// <summary>
    /// Puts go under parent, keeping its local position, rotation and scale.
    /// </summary>
    public static void SetParent(this GameObject go, Transform parent)
    {
        go.transform.SetParent(parent, false);
    }

    /// <summary>
    /// The object at childName (a Transform.Find path) below t.
    /// </summary>
    public static GameObject FindGO(this Transform t, string childName)
    {
        return t.Find(childName).gameObject;
    }

    public static GameObject FindGO(this GameObject go, string childName)
    {
        return go.transform.FindGO(childName);
    }
}
