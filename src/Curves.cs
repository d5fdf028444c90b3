using UnityEngine;

/// <summary>
/// The shared easing curves (Resources "Curves"). Each maps progress 0..1 to an amount; the
/// initialisers give the shapes the callers expect.
/// </summary>
public class Curves : ScriptableObject
{
    /// <summary>
    /// Windows and items moving in: fast start, easing into the end.
    /// </summary>
    public AnimationCurve transIn = new AnimationCurve(new Keyframe(0f, 0f, 2f, 2f), new Keyframe(1f, 1f, 0f, 0f));

    /// <summary>
    /// Windows moving out: slow start, leaving fast.
    /// </summary>
    public AnimationCurve transOut = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 2f, 2f));

    /// <summary>
    /// Progress bars filling: slowing into the final value.
    /// </summary>
    public AnimationCurve slowIn = new AnimationCurve(new Keyframe(0f, 0f, 2f, 2f), new Keyframe(1f, 1f, 0f, 0f));

    public AnimationCurve fastToSlow = new AnimationCurve(new Keyframe(0f, 0f, 2f, 2f), new Keyframe(1f, 1f, 0f, 0f));

    /// <summary>
    /// Pulls back to -0.5 at the half, then runs on to 1.
    /// </summary>
    public AnimationCurve backHalfToFinal = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(0.5f, -0.5f, 0f, 0f), new Keyframe(1f, 1f, 3f, 3f));
}
