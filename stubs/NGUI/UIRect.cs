// Stands in for NGUI's UIRect: the base of widgets and panels (alpha, anchors).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    /// <summary>
    /// One side of a rect's anchoring. NGUI pins that side to a target rect with this pixel
    /// offset; the stand-in draws no layout, so the offset is held for the code that reads it.
    /// </summary>
    [System.Serializable]
    public class AnchorPoint
    {
        public int absolute;
    }

    public AnchorPoint bottomAnchor = new AnchorPoint();

    public abstract float alpha { get; set; }
}
