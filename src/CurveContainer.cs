/*
 * Registers itself as the static Instance on Awake, so At returns its Curves; the last instance to
 * wake wins.
 */
using UnityEngine;

public class CurveContainer : MonoBehaviour
{
    public AnimationCurve[] Curves;

    public static CurveContainer Instance = null;

    public static AnimationCurve[] At { get {
            return CurveContainer.Instance.Curves;
        } }


    private void Awake()
    {
        CurveContainer.Instance = this;
    }
}
