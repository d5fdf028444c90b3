using UnityEngine;

public static class VectorExtensions
{
    public static Vector2 Vec2(this Vector3 v)
    {
        return new Vector2(v.x, v.y);
    }

    /// <summary>
    /// v moved by a random amount in -range..range on x.
    /// </summary>
    public static Vector3 RandX(this Vector3 v, float range)
    {
        return new Vector3(v.x + Random.Range(-range, range), v.y, v.z);
    }

    public static Vector3 RandXY(this Vector3 v, float range)
    {
        return new Vector3(v.x + Random.Range(-range, range), v.y + Random.Range(-range, range), v.z);
    }

    public static Vector3 ModY(this Vector3 v, float dy)
    {
        return new Vector3(v.x, v.y + dy, v.z);
    }

    /// <summary>
    /// A random point within extents of v on x and y, e.g. inside bounds from its centre.
    /// </summary>
    public static Vector2 RandomXYOffset(this Vector3 v, Vector3 extents)
    {
        return new Vector2(v.x, v.y).RandomXYOffset(extents.x, extents.y);
    }

    public static Vector2 RandomXYOffset(this Vector2 v, float rangeX, float rangeY)
    {
        return new Vector2(v.x + Random.Range(-rangeX, rangeX), v.y + Random.Range(-rangeY, rangeY));
    }

    public static Vector2 SetX(this Vector2 v, float x)
    {
        return new Vector2(x, v.y);
    }

    public static Vector2 AddY(this Vector2 v, float dy)
    {
        return new Vector2(v.x, v.y + dy);
    }

    public static Vector2 AddXY(this Vector2 v, float dx, float dy)
    {
        return new Vector2(v.x + dx, v.y + dy);
    }

    public static Vector2 AddOffset(this Vector2 v, Vector2 offset)
    {
        return v + offset;
    }
}
