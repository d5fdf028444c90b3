/*
 * Extension helpers on Unity's Bounds: they build a recentred copy, pick a random point, clamp 2D
 * positions into the box and convert it to a Rect, ignoring z.
 */
using UnityEngine;
public static class BoundsExtensions
{

    public static Bounds SetCenter(this Bounds b , Vector3 newCenter)
    {
        // Bounds is a struct, so editing this copy leaves the caller's value untouched.
        Bounds newBounds = b;
        newBounds.center = newCenter;
        return newBounds;
    }

    public static Vector2 RandomPointWithinBounds(this Bounds b)
    {

        return b.center.RandomXYOffset(b.extents);
    }

    public static Vector2 ClampedPositionInBounds(this Bounds b , Vector2 v)
    {

        float xPos = Mathf.Clamp(v.x, b.min.x, b.max.x);
        float yPos = Mathf.Clamp(v.y, b.min.y, b.max.y);


        return new Vector2(xPos, yPos);

    }


    public static Rect ToRect(this Bounds b)
    {
        // Rect takes its first argument as the min corner: centre (2,2), size (4,4) gives a rect
        // from (0,0) to (4,4).
        return new Rect(b.min, b.size);
    }

    public static Vector2 ClampedPositionInBounds(this Bounds b , Vector2 v , float padding)
    {

        float xClampPos = v.x;
        float yClampPos = v.y;
        float correctedClampedXPos = Mathf.Clamp(v.x, b.min.x, b.max.x);
        // Clamped points are pushed inward by padding, and points already inside stay put. With x
        // bounds 0..10 and padding 1, 12 becomes 9, -3 becomes 1 and 5 stays 5.
        correctedClampedXPos += (correctedClampedXPos < xClampPos) ? -padding : (correctedClampedXPos > xClampPos) ? padding:0;
        float correctedClampedYPos = Mathf.Clamp(v.y, b.min.y, b.max.y);
        correctedClampedYPos += (correctedClampedYPos < yClampPos) ? -padding : (correctedClampedYPos > yClampPos) ? padding:0;
        return new Vector2(correctedClampedXPos, correctedClampedYPos);
    }

}
