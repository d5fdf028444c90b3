using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Quadratic Bezier curve from A through control point B to C.
/// </summary>
public struct Bezier2
{
    public Vector2 A;
    public Vector2 B;
    public Vector2 C;

    public Bezier2(Vector2 a, Vector2 b, Vector2 c)
    {
        A = a;
        B = b;
        C = c;
    }

    /// <summary>
    /// Point at t: A at 0, C at 1.
    /// </summary>
    public Vector2 Evaluate(float t)
    {
        float u = 1f - t;
        return u * u * A + 2f * u * t * B + t * t * C;
    }

    /// <summary>
    /// Fills points (made if null, emptied otherwise) with count points evenly spaced in t, from A
    /// to C.
    /// </summary>
    public static void GetPointsFromCurve(Bezier2 curve, ref List<Vector2> points, int count)
    {
        if (points == null)
            points = new List<Vector2>();
        points.Clear();

        for (int i = 0; i < count; i++)
            points.Add(curve.Evaluate(i / (float)(count - 1)));
    }
}
