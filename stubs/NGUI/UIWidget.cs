// Stands in for NGUI's UIWidget: a rectangle of the UI with colour, alpha, size and pivot.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;

    /// <summary>Material the widget is drawn with, and the call made when it is drawn (nothing is drawn here).</summary>
    public Material material;
    [System.NonSerialized] public System.Action<Material> onRender;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value; }
    }

    /// <summary>
    /// Changing the pivot moves the transform so that the widget's corners stay where they were.
    /// </summary>
    public Pivot pivot
    {
        get { return mPivot; }
        set
        {
            if (mPivot == value) return;
            Vector3 before = worldCorners[0];
            mPivot = value;
            Vector3 after = worldCorners[0];
            transform.position = transform.position + (before - after);
        }
    }

    /// <summary>Bottom-left, top-left, top-right, bottom-right, in world space.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            Vector2 offset = GetPivotOffset(mPivot);
            float x0 = -offset.x * mWidth;
            float y0 = -offset.y * mHeight;
            float x1 = x0 + mWidth;
            float y1 = y0 + mHeight;
            Transform t = transform;
            return new Vector3[]
            {
                t.TransformPoint(new Vector3(x0, y0, 0f)),
                t.TransformPoint(new Vector3(x0, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y0, 0f)),
            };
        }
    }

    public Vector3 worldCenter
    {
        get
        {
            Vector2 offset = GetPivotOffset(mPivot);
            return transform.TransformPoint(new Vector3((0.5f - offset.x) * mWidth, (0.5f - offset.y) * mHeight, 0f));
        }
    }

    public void SetDimensions(int w, int h)
    {
        mWidth = w;
        mHeight = h;
    }

    /// <summary>
    /// NGUI marks the widget's draw call for a rebuild of its geometry. The stand-in builds no
    /// geometry, so there is nothing to mark.
    /// </summary>
    public void SetDirty()
    {
    }

    /// <summary>Where the pivot sits in the rect: (0,0) bottom-left to (1,1) top-right.</summary>
    static Vector2 GetPivotOffset(Pivot pv)
    {
        float x = (pv == Pivot.TopLeft || pv == Pivot.Left || pv == Pivot.BottomLeft) ? 0f
            : (pv == Pivot.TopRight || pv == Pivot.Right || pv == Pivot.BottomRight) ? 1f : 0.5f;
        float y = (pv == Pivot.BottomLeft || pv == Pivot.Bottom || pv == Pivot.BottomRight) ? 0f
            : (pv == Pivot.TopLeft || pv == Pivot.Top || pv == Pivot.TopRight) ? 1f : 0.5f;
        return new Vector2(x, y);
    }
}
