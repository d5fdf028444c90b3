using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public static class DQUtils
{
    #region Array Extensions
    /// <summary>
    /// An empty array gives 0. The int sum wraps silently on overflow.
    /// </summary>
    public static int Sum (this int[] array)
    {
        int result = 0;
        for (int i = 0; i < array.Length; ++i)
        {
            result += array[i];
        }
        return result;
    }

    public static float Sum (this float[] array)
    {
        float result = 0;
        for (int i = 0; i < array.Length; ++i)
        {
            result += array[i];
        }
        return result;
    }

    /// <summary>
    /// val is rounded before multiplying, so 1.4f multiplies by 1 and 1.6f multiplies by 2.
    /// </summary>
    public static void Mult(this int[] array, float val)
    {
        for (int i = 0; i < array.Length; ++i)
        {
            array[i] = array[i] * Mathf.RoundToInt(val);
        }
    }

    public static void Add(this int[] array, int val)
    {
        for (int i = 0; i < array.Length; ++i)
        {
            array[i] += val;
        }
    }
    #endregion



    /// <summary>
    /// Parameter is captured when SetHandler runs, so each button keeps its own value even when set
    /// up in a loop.
    /// </summary>
    public static void SetHandler(ButtonNGUI Button, int Parameter, Action<int> Handler)
    {
        Button.ClickCallback = delegate ()
        {
            Handler(Parameter);
        };
    }


    /// <summary>
    /// Utility Function: 
    /// Converts the world position to NGUI position
    ///
    /// NGUI uses a world unit that is larger than Unity's world unit and are not compatible.  This function will 
    /// interpolate between the two world units to give relative position to be used within an NGUI context.
    ///
    /// This will return a Vector3 given a Vector3 position
    /// </summary>
    public static Vector3 WorldToNGUI(Vector3 pos)
    {
        // Both cameras map the screen to 0..1 viewport space, which lets a point move between
        // them. Camera.main must exist.
        pos = Camera.main.WorldToViewportPoint(pos);           //convert to viewpoint
        pos = Game.UI.uiCamera.ViewportToWorldPoint(pos);       //convert viewpoint to NGUI World Point
        return pos;
    }


    /// <summary>
    /// Utility Coroutine:
    /// Scales a transform or object's scale a certain amount and then scales it back out again
    /// </summary>
    public static IEnumerator ScaleBounce (params object[] parms)
    {
        // parms are [0] Transform, [1] extra scale, [2] grow seconds, [3] shrink seconds. The
        // floats must be boxed floats: a boxed int throws when unboxed.
        Transform trans = (Transform)parms[0];
        float scale = (float)parms[1];
        float growTime = (float)parms[2];
        float shrinkTime = (float)parms[3];

        float t = 0;
        while (t < 1)
        {
            t = t + Game.Clock.deltaTime / growTime;
            // Scale is set absolutely from 1 up to 1+scale and back, so any other starting
            // localScale is replaced.
            trans.localScale = new Vector3(1 + (scale * t), 1 + (scale * t), 1 + (scale * t));
            yield return null;
        }

        while (t > 0)
        {
            t = t - Game.Clock.deltaTime / shrinkTime;
            trans.transform.localScale = new Vector3(1 + (scale * t), 1 + (scale * t), 1 + (scale * t));
            yield return null;
        }
    }


    /// <summary>
    /// Utility Coroutine:
    /// Fade alpha on a sprite from 0 to 1 then from 1 to 0
    /// </summary>
    public static IEnumerator FlashWidgetAlpha(params object[] parms)
    {
        // parms are [0] UISprite and [1] seconds for each half, so the whole flash takes about
        // twice rate. Only alpha changes; rgb is kept.
        UISprite sprite = (UISprite)parms[0];
        float rate = (float)parms[1];

        //fade alpha in
        float t = 0;
        while (t < 1)
        {
            t = t + Game.Clock.deltaTime / rate;
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, t);
            yield return null;
        }

        //fade alpha out
        while (t > 0)
        {
            t = t - Game.Clock.deltaTime / rate;
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, t);
            yield return null;
        }
    }


    /// <summary>
    /// Utility Coroutine:
    /// Swaps the sprite name on a sprite to a new name then returns back to the original sprite
    /// </summary>
    public static IEnumerator SwapSprite (params object[] parms)
    {
        ((UISprite)parms[0]).spriteName = ((string)parms[2]);
        // parms are [0] UISprite, [1] name restored afterwards, [2] temporary name, [3] seconds.
        // WaitForSeconds uses Unity scaled time, so timeMultiplier does not affect this delay.
        yield return new WaitForSeconds ((float)parms[3]);
        ((UISprite)parms[0]).spriteName = ((string)parms[1]);
    }


    /// <summary>
    /// Utility Coroutine:
    /// Fade away the objects alpha from 1 to 0
    /// </summary>
    public static IEnumerator FadeOut (object[] parms)
    {
        // parms are [0] UIWidget and [1] seconds. If [0] is not a UIWidget, the cast gives null
        // and setting alpha throws.
        float t = 1;
        while (t > 0)
        {
            t = t - Game.Clock.deltaTime / (float)parms[1];
            (parms[0] as UIWidget).alpha = t;
            yield return null;
        }
    }

    /// <summary>
    /// Utility Function:
    /// Dims a sprite's color by some amount
    /// </summary>
    public static void DimSprite(this UISprite sprite)
    {
        // Alpha is untouched. Repeated calls compound: two calls leave 0.16 of the original
        // brightness.
        Color color = sprite.color;
        color.r = color.r * 0.4f;
        color.g = color.g * 0.4f;
        color.b = color.b * 0.4f;
        sprite.color = color;
    }

    /// <summary>
    /// Utility Function:
    /// Checks if an object is still within a "playable space" and is not yet out of bounds. Returns true if it is still
    /// within the playable space.  Utilizes the PlayerMove controller for relative speeds.  If an object is going to exit
    /// the playable space, it will call Game.GenericDead to give it back to the pool.
    /// </summary>
    public static bool StayOnGround_PoolGeneric(Transform t, Component c, string PoolEntryName)
    {
        //moves with relative speeds
        bool isStillOnGround = true;
        // Scroll down first so the bounds test below sees this frame's position.
        if (Game.PlayerM.useRelativeSpeed)
        {
            t.Translate(Vector3.down * Game.PlayerM.RelativeSpeed * Game.Clock.deltaTime);
        }

        //called when object dies and is ready to be destroyed/repooled
        if (t.position.y <= Game.dummyDeath.position.y)
        {
            // At or below dummyDeath counts as gone. The object is handed to GenericDead here, so
            // the caller must stop using it once this returns false.
            isStillOnGround = false;
            Game.GenericDead (c, PoolEntryName);
        }

        return isStillOnGround;
    }


    /// <summary>
    /// Utility Function:
    /// Checks if an object is still within a "playable space" and is not yet out of bounds. Returns true if it is still
    /// within the playable space.  Utilizes the PlayerMove controller for relative speeds.
    /// Does not destroy or pool anything
    /// </summary>
    public static bool StayOnGround(Transform transform)
    {
        //moves with relative speeds
        bool isStillOnGround = true;
        // Same scroll and bounds test as StayOnGround_PoolGeneric, but the caller decides what
        // happens on false.
        if (Game.PlayerM.useRelativeSpeed)
        {
            transform.Translate(Vector3.down * Game.PlayerM.RelativeSpeed * Game.Clock.deltaTime);
        }

        //object has left the playable space
        if (transform.position.y <= Game.dummyDeath.position.y)
        {
            isStillOnGround = false;
        }

        return isStillOnGround;
    }
}
