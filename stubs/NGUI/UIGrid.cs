// Stands in for NGUI's UIGrid: lays its children out in cells of one row.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;

    bool mReposition;

    /// <summary>Lays the grid out on its next Update.</summary>
    public bool repositionNow
    {
        set
        {
            if (value)
            {
                mReposition = true;
                enabled = true;
            }
        }
    }

    void Start()
    {
        Reposition();
        enabled = false;
    }

    void Update()
    {
        if (mReposition) Reposition();
        enabled = false;
    }

    /// <summary>
    /// Puts the children in transform order into cells from the grid's origin rightwards, keeping
    /// each child's z.
    /// </summary>
    public void Reposition()
    {
        mReposition = false;
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            t.localPosition = new Vector3(cellWidth * i, 0f, t.localPosition.z);
        }
    }
}
