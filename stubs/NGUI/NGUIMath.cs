// Stands in for NGUI's NGUIMath: maths between world, UI camera and widget space.
using UnityEngine;

public static class NGUIMath
{
    /// <summary>
    /// A world point seen by worldCam, as a point of the UI seen by uiCam, in the space of
    /// relativeTo's parent (in world space when there is none).
    /// </summary>
    public static Vector3 WorldToLocalPoint(Vector3 worldPos, Camera worldCam, Camera uiCam, Transform relativeTo)
    {
        worldPos = worldCam.WorldToViewportPoint(worldPos);
        worldPos = uiCam.ViewportToWorldPoint(worldPos);
        if (relativeTo == null) return worldPos;
        relativeTo = relativeTo.parent;
        if (relativeTo == null) return worldPos;
        return relativeTo.InverseTransformPoint(worldPos);
    }
}
