/*
 * Unity coroutine tweens. Each one adds a frame delta to an elapsed counter, maps elapsed/time
 * through an optional AnimationCurve (plain linear progress when the curve is null or has no
 * keys), writes the blended value to a transform, widget, renderer or callback, then yields one
 * frame. Most write the start value at once, then wait out startDelay through WaitForSeconds.
 * Shake, Tint and RetroAlphaFlicker count time with Game.Clock.deltaTime; the rest use
 * Time.deltaTime. Pop and FlickerAlpha are built on Scale and Fade, and the caller must start the
 * returned enumerators.
 */
using System.Collections;
using UnityEngine;

public static class Coroutines
{
    /// <summary>
    /// Jumps X and Y scale to the current X scale plus growth, then shrinks back over popTime with
    /// linear easing. With scale 1 and growth 0.1 it starts at 1.1 and returns to 1.0. Y ends at
    /// its own current value and Z at 1, so a (1, 2) scale pops to (1.1, 1.1) and settles at (1,
    /// 2). A null or inactive transform gets no coroutine: onFinish runs at once and null is
    /// returned.
    /// </summary>
    public static Coroutine Pop(Transform transform, float popTime = 0.1f, float growth = 0.1f, System.Action onFinish = null, UIWidget[] childWidgets = null)
    {
        Coroutine coroutine = null;

        if (transform != null && transform.gameObject.activeInHierarchy)
        {
            float newScale = transform.localScale.x + growth;
            coroutine = Game.StartCR(Scale(transform, new Vector3(newScale, newScale, 1.0f), new Vector3(transform.localScale.x, transform.localScale.y, 1.0f), popTime, null, false, 0.0f, false, onFinish, childWidgets));
        }
        else
        {
            Utils.SafeInvoke(onFinish);
        }

        return coroutine;
    }

    /// <summary>
    /// Returns the X offset for elapsed time i. freq is a phase that builds up across calls through
    /// ref, so a changing frequency curve never makes the sine jump. The phase advances by
    /// Time.deltaTime * frequency * multiplier, which makes frequency radians per second: 2π gives
    /// one full swing per second.
    /// </summary>
    static float ShakeXOffsetCalculation(float i, float time, float magnitude, float frequency, AnimationCurve magnitudeCurve, AnimationCurve frequencyCurve, ref float freq)
    {
        // Clamped because the last frame can push i past time, and the curves should only be
        // sampled inside 0..1.
        float progress = Mathf.Clamp01(i / time);

        // A null or keyless curve leaves the frequency unscaled.
        float frequencyMultiplier = (frequencyCurve != null && frequencyCurve.length > 0) ? frequencyCurve.Evaluate(progress) : 1.0f;

        freq += Time.deltaTime * frequency * frequencyMultiplier;

        // Shifts sin from [-1, 1] to a weight in [0, 1]. With magnitude 10 the offset therefore
        // swings between -10 and +10.
        float normalizedSinVal = (Mathf.Sin(freq) + 1.0f) / 2.0f;

        // A curve falling from 1 to 0 damps the swing to nothing by the end of the shake.
        float magnitudeMultiplier = (magnitudeCurve != null && magnitudeCurve.length > 0) ? magnitudeCurve.Evaluate(progress) : 1.0f;

        float maxOffset = magnitude * magnitudeMultiplier;
        float minOffset = -maxOffset;

        // The phase starts at 0, where sin is 0 and the weight is 0.5, so the first frame sits
        // almost at the rest point.
        return Mathf.Lerp(minOffset, maxOffset, normalizedSinVal);
    }

    /// <summary>
    /// Drives localPosition.x to the captured X plus the shake offset each frame, holds Z, and
    /// restores the full captured position when time runs out.
    /// </summary>
    public static IEnumerator Shake(Transform transform, float magnitude, float frequency, float time, AnimationCurve magnitudeCurve = null, AnimationCurve frequencyCurve = null, float startDelay = 0.0f)
    {
        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        // Read after the delay, so any move made during the delay becomes the rest point that is
        // restored at the end.
        Vector3 localPos = transform.localPosition;
        float z = localPos.z;

        float i = 0.0f;
        float freq = 0.0f;

        while (i < time)
        {
            // Elapsed time uses Game.Clock, while the phase inside the helper uses Time.deltaTime.
            i += Game.Clock.deltaTime;

            float finalX = ShakeXOffsetCalculation(i, time, magnitude, frequency, magnitudeCurve, frequencyCurve, ref freq);

            Utils.SetLocalX(transform, localPos.x + finalX);
            Utils.SetLocalZ(transform, z);

            yield return null;
        }

        // Restores the captured position exactly, since the last frame is left at an offset rather
        // than at zero.
        transform.localPosition = localPos;
    }

    /// <summary>
    /// Shakes every transform with one shared offset per frame, so they move in lockstep, each
    /// around its own captured position. The array and its entries are dereferenced, so they must
    /// be non-null and keep the same length for the whole shake.
    /// </summary>
    public static IEnumerator Shake(Transform[] transforms, float magnitude, float frequency, float time, AnimationCurve magnitudeCurve = null, AnimationCurve frequencyCurve = null, float startDelay = 0.0f)
    {
        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        // Parallel to transforms by index, filled after the delay.
        var locals = new System.Collections.Generic.List<Vector3>();
        var zeds = new System.Collections.Generic.List<float>();

        for (int j = 0; j < transforms.Length; ++j)
        {
            var t = transforms[j];
            locals.Add(t.localPosition);
            zeds.Add(t.localPosition.z);
        }

        float i = 0.0f;
        float freq = 0.0f;

        while (i < time)
        {
            i += Game.Clock.deltaTime;

            float finalX = ShakeXOffsetCalculation(i, time, magnitude, frequency, magnitudeCurve, frequencyCurve, ref freq);

            for (int j = 0; j < transforms.Length; ++j)
            {
                Utils.SetLocalX(transforms[j], locals[j].x + finalX);

                Utils.SetLocalZ(transforms[j], zeds[j]);
            }

            yield return null;
        }

        // Puts each transform back at its captured position.
        for (int j = 0; j < transforms.Length; ++j)
        {
            transforms[j].localPosition = locals[j];
        }
    }

    /// <summary>
    /// The start colour is set before the delay, so it shows during the wait. If time is zero or
    /// less the loop never runs and the label stays at startColor. There is no snap after the loop:
    /// the last frame uses progress 1, so the final colour is the curve's value at 1, which with
    /// linear easing is endColor.
    /// </summary>
    public static IEnumerator Tint(UILabel label, Color startColor, Color endColor, float time, AnimationCurve animCurve = null, float startDelay = 0.0f)
    {
        label.color = startColor;

        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        float i = 0.0f;

        while (i < time)
        {
            i += Game.Clock.deltaTime;

            float progress = Mathf.Clamp01(i / time);

            float animVal = (animCurve != null && animCurve.length > 0) ? animCurve.Evaluate(progress) : progress;

            // Unclamped, so curve values above 1 or below 0 overshoot past the two colours.
            label.color = Color.LerpUnclamped(startColor, endColor, animVal);

            yield return null;
        }
    }


    /// <summary>
    /// Same steps as the UILabel overload, applied to a UISprite colour.
    /// </summary>
    public static IEnumerator Tint(UISprite sprite, Color startColor, Color endColor, float time, AnimationCurve animCurve = null, float startDelay = 0.0f)
    {
        sprite.color = startColor;

        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        float i = 0.0f;

        while (i < time)
        {
            i += Game.Clock.deltaTime;

            float progress = Mathf.Clamp01(i / time);

            float animVal = (animCurve != null && animCurve.length > 0) ? animCurve.Evaluate(progress) : progress;

            sprite.color = Color.LerpUnclamped(startColor, endColor, animVal);

            yield return null;
        }
    }

    /// <summary>
    /// Same steps as the UILabel overload, applied to a SpriteRenderer colour.
    /// </summary>
    public static IEnumerator Tint(SpriteRenderer sprite, Color startColor, Color endColor, float time, AnimationCurve animCurve = null, float startDelay = 0.0f)
    {
        sprite.color = startColor;

        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        float i = 0.0f;

        while (i < time)
        {
            i += Game.Clock.deltaTime;

            float progress = Mathf.Clamp01(i / time);

            float animVal = (animCurve != null && animCurve.length > 0) ? animCurve.Evaluate(progress) : progress;

            sprite.color = Color.LerpUnclamped(startColor, endColor, animVal);

            yield return null;
        }
    }

    /// <summary>
    /// Fades the panel's alpha with Time.deltaTime. If time is zero or less the alpha stays at
    /// startAlpha, but onFinished still runs once the delay is over.
    /// </summary>
    public static IEnumerator Fade(UIPanel panel, float startAlpha, float endAlpha, float time, AnimationCurve animCurve = null, float startDelay = 0.0f, System.Action onFinished = null)
    {
        panel.alpha = startAlpha;

        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        float i = 0.0f;

        while (i < time)
        {
            i += Time.deltaTime;

            float progress = Mathf.Clamp01(i / time);

            float animVal = (animCurve != null && animCurve.length > 0) ? animCurve.Evaluate(progress) : progress;

            float finalAlpha = Mathf.LerpUnclamped(startAlpha, endAlpha, animVal);

            panel.alpha = finalAlpha;

            yield return null;
        }

        if (onFinished != null)
        {
            onFinished();
        }
    }

    /// <summary>
    /// Returns a new WaitForSeconds so a caller can yield it inside a coroutine.
    /// </summary>
    public static YieldInstruction Wait(float seconds)
    {
        return new WaitForSeconds(seconds);
    }

    /// <summary>
    /// Same curve-driven fade as the panel overload, with one difference for durations of zero or
    /// less.
    /// </summary>
    public static IEnumerator Fade(UIWidget widget, float startAlpha, float endAlpha, float time, AnimationCurve animCurve = null, float startDelay = 0.0f, System.Action onFinished = null)
    {
        widget.alpha = startAlpha;

        // Snaps straight to endAlpha and fires the callback with no delay; the panel overload in
        // this case would stay at startAlpha.
        if (time <= 0.0f)
        {
            widget.alpha = endAlpha;

            Utils.SafeInvoke(onFinished);

            yield break;
        }

        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        float i = 0.0f;

        while (i < time)
        {
            i += Time.deltaTime;

            float progress = Mathf.Clamp01(i / time);

            float animVal = (animCurve != null && animCurve.length > 0) ? animCurve.Evaluate(progress) : progress;

            float finalAlpha = Mathf.LerpUnclamped(startAlpha, endAlpha, animVal);

            widget.alpha = finalAlpha;

            yield return null;
        }

        if (onFinished != null)
        {
            onFinished();
        }
    }

    /// <summary>
    /// Changes only alpha, rereading the current RGB on every write, so colour changes made
    /// elsewhere during the fade are kept.
    /// </summary>
    public static IEnumerator Fade(SpriteRenderer sprite, float startAlpha, float endAlpha, float time, AnimationCurve animCurve = null, float startDelay = 0.0f, System.Action finishedAction = null)
    {
        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, startAlpha);

        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        float i = 0.0f;

        while (i < time)
        {
            i += Time.deltaTime;

            float progress = Mathf.Clamp01(i / time);

            float animVal = (animCurve != null && animCurve.length > 0) ? animCurve.Evaluate(progress) : progress;

            float finalAlpha = Mathf.LerpUnclamped(startAlpha, endAlpha, animVal);

            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, finalAlpha);

            // Skips the yield on the frame that reaches time, so finishedAction runs on the same
            // frame as the final alpha write.
            if (i < time)
            {
                yield return null;
            }
        }

        if (finishedAction != null)
        {
            finishedAction();
        }
    }

    /// <summary>
    /// Runs count fades back to back, each taking time seconds. Odd passes fade startAlpha→endAlpha
    /// and even passes fade the complements. With 1→0 the passes go 1→0, 0→1, 1→0. With 0.2→0.5 the
    /// second pass goes 0.8→0.5.
    /// </summary>
    public static IEnumerator FlickerAlpha(UISprite sprite, float startAlpha, float endAlpha, float time, int count, System.Action onFinished = null)
    {
        int iterations = count;
        int dir = 1;

        float curAlphaStart = startAlpha;
        float curAlphaEnd = endAlpha;

        while (iterations > 0)
        {
            if (dir == 1)
            {
                curAlphaStart = startAlpha;
                curAlphaEnd = endAlpha;
            }
            else
            {
                curAlphaStart = 1 - startAlpha;
                curAlphaEnd = 1 - endAlpha;
            }

            // Yielding the enumerator runs that fade as a nested coroutine and waits for it to
            // finish before the next pass.
            yield return Coroutines.Fade(sprite, curAlphaStart, curAlphaEnd, time);

            dir = -dir;
            --iterations;
        }

        // Forces endAlpha whatever the pass parity. An even count ends on 1-endAlpha, and a count
        // of zero or less runs no fades and lands here at once.
        sprite.alpha = endAlpha;

        if (onFinished != null)
        {
            onFinished();
        }
    }

    /// <summary>
    /// Toggles alpha between startAlpha and endAlpha in hard steps. Each hold lasts maxFlickerTime
    /// × curve(progress), and a hold is measured from the frame its toggle happens. Linearly with
    /// max 0.2 and time 1, a toggle at progress 0.5 is held for 0.1 s, so the flicker slows as it
    /// goes. The final alpha is whichever value was toggled last.
    /// </summary>
    public static IEnumerator RetroAlphaFlicker(SpriteRenderer renderer, float startAlpha, float endAlpha, float maxFlickerTime, float time, AnimationCurve animCurve = null, System.Action onFinished = null, float startDelay = 0.0f)
    {
        int dir = 1;
        float curAlpha = startAlpha;
        // Starting at zero makes the first frame toggle to startAlpha immediately.
        float curFlickerTime = 0.0f;

        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        float i = 0.0f;
        while (i < time)
        {
            i += Game.Clock.deltaTime;
            curFlickerTime -= Game.Clock.deltaTime;

            if (curFlickerTime <= 0.0f)
            {
                float progress = Mathf.Clamp01(i / time);

                float animVal = (animCurve != null && animCurve.length > 0) ? animCurve.Evaluate(progress) : progress;
                // A curve value of 0 gives a zero hold, so the alpha toggles every frame.
                curFlickerTime = maxFlickerTime * animVal;

                curAlpha = (dir == 1) ? startAlpha : endAlpha;
                renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, curAlpha);
                dir = -dir;
            }

            yield return null;
        }

        if (onFinished != null)
        {
            onFinished();
        }
    }

    /// <summary>
    /// Dimensions are cast to int, which truncates toward zero, so 10.9 becomes 10 and small steps
    /// can repeat for several frames.
    /// </summary>
    public static IEnumerator SizeChange(UISprite sprite, Vector2 start, Vector2 end, float time, AnimationCurve animCurve = null, bool hideWhenFinished = false, float startDelay = 0.0f, System.Action finishAction = null)
    {
        sprite.SetDimensions((int)start.x, (int)start.y);

        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        float i = 0.0f;

        while (i < time)
        {
            i += Time.deltaTime;

            float progress = Mathf.Clamp01(i / time);

            float animVal = (animCurve != null && animCurve.length > 0) ? animCurve.Evaluate(progress) : progress;

            float x = start.x + (end.x - start.x) * animVal;
            float y = start.y + (end.y - start.y) * animVal;

            sprite.SetDimensions((int)x, (int)y);

            yield return null;
        }

        // Hiding happens only after a full run; there is no early exit.
        if (sprite != null && hideWhenFinished)
        {
            sprite.gameObject.SetActive(false);
        }

        if (finishAction != null)
        {
            finishAction();
        }
    }

    /// <summary>
    /// Tweens localPosition between two fixed points. It is placed at startPos before the delay.
    /// </summary>
    public static IEnumerator Move(Transform trans, Vector3 startPos, Vector3 endPos, float time, AnimationCurve animCurve = null, bool hideWhenFinished = false, float startDelay = 0.0f, System.Action finishAction = null, System.Func<bool> stopMovePredicate = null, bool pauseOnGamePause = false)
    {
        trans.localPosition = startPos;

        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        float i = 0.0f;

        while (i < time)
        {
            i += Time.deltaTime;
            // The clamp makes the last frame land exactly on endPos and also ends the loop.
            i = Mathf.Clamp(i, 0.0f, time);

            float animVal = (animCurve != null && animCurve.length > 0) ? animCurve.Evaluate(i / time) : i / time;

            float x = startPos.x + (endPos.x - startPos.x) * animVal;
            float y = startPos.y + (endPos.y - startPos.y) * animVal;
            float z = startPos.z + (endPos.z - startPos.z) * animVal;

            trans.localPosition = new Vector3(x, y, z);

            // Checked after the position is written. A stop ends the coroutine without hiding or
            // running finishAction.
            if (stopMovePredicate != null && stopMovePredicate())
            {
                yield break;
            }

            if (pauseOnGamePause)
            {
                // Holds while the game's clock is paused, so the move goes on from where it stopped.
                do
                {
                    yield return null;
                }
                while (Game.Clock.isPaused);
            }
            else
            {
                yield return null;
            }
        }

        // Unity's bool conversion on trans is false for a destroyed object, so a destroyed object
        // is not touched here.
        if (trans && hideWhenFinished)
        {
            trans.gameObject.SetActive(false);
        }

        if (finishAction != null)
        {
            finishAction();
        }

        // Adds one extra frame after finishAction before the coroutine ends.
        yield return null;
    }

    /// <summary>
    /// Calls startPos and endPos again each frame, so the move follows endpoints that are
    /// themselves moving.
    /// </summary>
    public static IEnumerator Move(Transform trans, System.Func<Vector3> startPos, System.Func<Vector3> endPos, float time, AnimationCurve animCurve = null, bool hideWhenFinished = false, float startDelay = 0.0f, System.Action finishAction = null, System.Func<bool> stopMovePredicate = null, bool pauseOnGamePause = false)
    {
        trans.localPosition = startPos();

        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        float i = 0.0f;

        while (i < time)
        {
            i += Time.deltaTime;
            i = Mathf.Clamp(i, 0.0f, time);

            float animVal = (animCurve != null && animCurve.length > 0) ? animCurve.Evaluate(i / time) : i / time;

            // The Vector2 casts drop Z, and assigning the Vector2 result to localPosition sets Z
            // to 0. Only the first write at startPos keeps its Z.
            Vector2 curStart = (Vector2)startPos();
            Vector2 curEnd = (Vector2)endPos();

            // Vector2.Lerp clamps its weight to 0..1, so curve overshoot is cut off here, unlike
            // the other Move overloads.
            Vector2 finalPos = Vector2.Lerp(curStart, curEnd, animVal);

            trans.localPosition = finalPos;

            if (stopMovePredicate != null && stopMovePredicate())
            {
                yield break;
            }

            if (pauseOnGamePause)
            {
                // Holds while the game's clock is paused, so the move goes on from where it stopped.
                do
                {
                    yield return null;
                }
                while (Game.Clock.isPaused);
            }
            else
            {
                yield return null;
            }
        }

        if (trans && hideWhenFinished)
        {
            trans.gameObject.SetActive(false);
        }

        if (finishAction != null)
        {
            finishAction();
        }

        yield return null;
    }

    /// <summary>
    /// Passes each blended position to action instead of writing a transform; action is called with
    /// startPos before the delay.
    /// </summary>
    public static IEnumerator Move(System.Action<Vector3> action, Vector3 startPos, Vector3 endPos, float time, AnimationCurve animCurve = null, float startDelay = 0.0f, System.Action finishAction = null, System.Func<bool> stopMovePredicate = null, bool pauseOnGamePause = false)
    {
        action(startPos);

        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        float i = 0.0f;

        while (i < time)
        {
            i += Time.deltaTime;
            i = Mathf.Clamp(i, 0.0f, time);

            float animVal = (animCurve != null && animCurve.length > 0) ? animCurve.Evaluate(i / time) : i / time;

            float x = startPos.x + (endPos.x - startPos.x) * animVal;
            float y = startPos.y + (endPos.y - startPos.y) * animVal;
            float z = startPos.z + (endPos.z - startPos.z) * animVal;

            action(new Vector3(x, y, z));

            if (stopMovePredicate != null && stopMovePredicate())
            {
                yield break;
            }

            if (pauseOnGamePause)
            {
                // Holds while the game's clock is paused, so the move goes on from where it stopped.
                do
                {
                    yield return null;
                }
                while (Game.Clock.isPaused);
            }
            else
            {
                yield return null;
            }
        }

        if (finishAction != null)
        {
            finishAction();
        }

        yield return null;
    }

    /// <summary>
    /// The curve value is used directly as the X and Y scale, and Z is kept. With no curve it grows
    /// linearly from 0 to 1. There is no start delay and no final snap.
    /// </summary>
    public static IEnumerator ScaleFromCurve(Transform trans, float time, AnimationCurve animCurve)
    {
        float i = 0.0f;

        while (i < time)
        {
            i += Time.deltaTime;
            i = Mathf.Clamp(i, 0.0f, time);

            float animVal = (animCurve != null && animCurve.length > 0) ? animCurve.Evaluate(i / time) : i / time;

            trans.localScale = new Vector3(animVal, animVal, trans.localScale.z);
            yield return null;
        }

        yield return null;
    }

    /// <summary>
    /// A null trans skips the animation, but onFinish still runs. The null checks use Unity's
    /// overloaded equality, so destroying the object mid-tween ends the loop early and still
    /// reaches onFinish.
    /// </summary>
    public static IEnumerator Scale(Transform trans, Vector3 startScale, Vector3 endScale, float time, AnimationCurve animCurve = null, bool hideWhenFinished = false, float startDelay = 0.0f, bool bounceEffect = false, System.Action onFinish = null, UIWidget[] childWidgets = null)
    {
        if (trans != null)
        {
            trans.localScale = startScale;

            if (startDelay > 0.0f)
            {
                yield return new WaitForSeconds(startDelay);
            }

            float i = 0.0f;

            while (i < time && trans != null)
            {
                i += Time.deltaTime;
                i = Mathf.Clamp(i, 0.0f, time);

                float animVal = (animCurve != null && animCurve.length > 0) ? animCurve.Evaluate(i / time) : i / time;

                float x = startScale.x + (endScale.x - startScale.x) * animVal;
                float y = startScale.y + (endScale.y - startScale.y) * animVal;
                float z = startScale.z + (endScale.z - startScale.z) * animVal;

                trans.localScale = new Vector3(x, y, z);

                // Each frame the listed widgets are marked dirty so they are refreshed at the new
                // scale.
                if (childWidgets != null && childWidgets.Length > 0)
                {
                    for (int j = 0; j < childWidgets.Length; ++j)
                    {
                        childWidgets[j].SetDirty();
                    }
                }

                yield return null;
            }

            if (trans != null)
            {
                // Snaps to endScale, which matters when the curve does not end at 1.
                trans.localScale = endScale;
            }
        }

        Utils.SafeInvoke(onFinish);
    }

    /// <summary>
    /// Writes bez.Evaluate(curve value) to localPosition each frame, setting bez.A before the delay
    /// and bez.C after a full run. A stop through the predicate returns without the bez.C write and
    /// without finishAction.
    /// </summary>
    public static IEnumerator MoveAlongBezier(Transform trans, Bezier2 bez, float time, AnimationCurve animCurve = null, float startDelay = 0.0f, System.Action finishAction = null, System.Func<bool> stopMovePredicate = null, bool pauseOnGamePause = false)
    {
        trans.localPosition = bez.A;

        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        float i = 0.0f;

        while (i < time)
        {
            i += Time.deltaTime;

            float percent = Mathf.Clamp01(i / time);

            float animVal = (animCurve != null && animCurve.length > 0) ? animCurve.Evaluate(percent) : percent;

            trans.localPosition = bez.Evaluate(animVal);

            if (stopMovePredicate != null && stopMovePredicate())
            {
                yield break;
            }

            yield return null;
        }

        trans.localPosition = bez.C;

        if (finishAction != null)
        {
            finishAction();
        }
    }

    /// <summary>
    /// Same as MoveAlongBezier, but it writes world position instead of localPosition.
    /// </summary>
    public static IEnumerator MoveAlongBezierWorld(Transform trans, Bezier2 bez, float time, AnimationCurve animCurve = null, float startDelay = 0.0f, System.Action finishAction = null, System.Func<bool> stopMovePredicate = null, bool pauseOnGamePause = false)
    {
        trans.position = bez.A;

        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        float i = 0.0f;

        while (i < time)
        {
            i += Time.deltaTime;

            float percent = Mathf.Clamp01(i / time);

            float animVal = (animCurve != null && animCurve.length > 0) ? animCurve.Evaluate(percent) : percent;

            trans.position = bez.Evaluate(animVal);

            if (stopMovePredicate != null && stopMovePredicate())
            {
                yield break;
            }

            yield return null;
        }

        trans.position = bez.C;

        if (finishAction != null)
        {
            finishAction();
        }
    }

    /// <summary>
    /// Scales out from the current scale to scaleTo over time/2, then runs i back down to 0 to
    /// return; time 1 gives 0.5 s out and 0.5 s back. The in curve is therefore sampled backwards,
    /// from 1 down to 0. i is not clamped, so the last frame of each half can overshoot slightly.
    /// </summary>
    public static IEnumerator Bulge(Transform trans, Vector3 scaleTo, float time, AnimationCurve animCurveOut = null, AnimationCurve animCurveIn = null, float startDelay = 0.0f)
    {
        if (startDelay > 0.0f)
        {
            yield return new WaitForSeconds(startDelay);
        }

        // Captured after the delay and restored exactly at the end.
        Vector3 startScale = trans.localScale;
        float i = 0.0f;
        float halfTime = time / 2.0f;
        while (i < halfTime && trans != null)
        {
            i += Time.deltaTime;

            float animVal = (animCurveOut != null && animCurveOut.length > 0) ? animCurveOut.Evaluate(i / halfTime) : i / halfTime;

            float x = startScale.x + (scaleTo.x - startScale.x) * animVal;
            float y = startScale.y + (scaleTo.y - startScale.y) * animVal;
            float z = startScale.z + (scaleTo.z - startScale.z) * animVal;

            trans.localScale = new Vector3(x, y, z);

            yield return null;
        }

        // Starts from whatever i the out half ended on, which can be just past halfTime.
        while (i > 0.0f && trans != null)
        {
            i -= Time.deltaTime;

            float animVal = (animCurveIn != null && animCurveIn.length > 0) ? animCurveIn.Evaluate(i / halfTime) : i / halfTime;

            float x = startScale.x + (scaleTo.x - startScale.x) * animVal;
            float y = startScale.y + (scaleTo.y - startScale.y) * animVal;
            float z = startScale.z + (scaleTo.z - startScale.z) * animVal;

            trans.localScale = new Vector3(x, y, z);

            yield return null;
        }

        if (trans != null)
        {
            // The last inward frame can leave i below 0, so the scale is snapped back to the
            // captured start.
            trans.localScale = startScale;
        }

        yield return null;
    }
}
