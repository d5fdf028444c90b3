using System;
using System.Collections;
using System.Text;
using UnityEngine;

/// <summary>
/// Shared helpers: camera edges, child lookups, colours, weighted picks and the tween coroutines
/// (Move, Scale, Bulge and Fade run the ones in Coroutines).
/// </summary>
public static class Utils
{
    public static float CamToWorldMinX(Camera cam)
    {
        return cam.ViewportToWorldPoint(Vector3.zero).x;
    }

    public static float CamToWorldMaxX(Camera cam)
    {
        return cam.ViewportToWorldPoint(Vector3.one).x;
    }

    public static float CamToWorldMinY(Camera cam)
    {
        return cam.ViewportToWorldPoint(Vector3.zero).y;
    }

    public static float CamToWorldMaxY(Camera cam)
    {
        return cam.ViewportToWorldPoint(Vector3.one).y;
    }

    public static float CamWorldWidth(Camera cam)
    {
        return CamToWorldMaxX(cam) - CamToWorldMinX(cam);
    }

    public static float CamWorldHeight(Camera cam)
    {
        return CamToWorldMaxY(cam) - CamToWorldMinY(cam);
    }

    /// <summary>
    /// A world point seen by the main camera, as the same screen spot in the UI camera's world.
    /// </summary>
    public static Vector3 WorldToNGUI(this Vector3 worldPos)
    {
        return DQUtils.WorldToNGUI(worldPos);
    }

    public static string GetCallStack()
    {
        return Environment.StackTrace;
    }

    public static void SafeInvoke(Action action)
    {
        if (action != null)
            action();
    }

    // Child lookups: childName is a path for Transform.Find below parent.
    public static T GetComponentInChild<T>(this Component parent, string childName) where T : Component
    {
        return parent.transform.Find(childName).GetComponent<T>();
    }

    public static T GetComponentInChild<T>(this GameObject parent, string childName) where T : Component
    {
        return parent.transform.Find(childName).GetComponent<T>();
    }

    public static UILabel GetChildLabel(this Transform parent, string childName)
    {
        return parent.GetComponentInChild<UILabel>(childName);
    }

    public static UILabel GetChildLabel(this GameObject parent, string childName)
    {
        return parent.GetComponentInChild<UILabel>(childName);
    }

    public static UISprite GetChildSprite(this Transform parent, string childName)
    {
        return parent.GetComponentInChild<UISprite>(childName);
    }

    public static ButtonNGUI GetChildButton(Transform parent, string childName)
    {
        return parent.GetComponentInChild<ButtonNGUI>(childName);
    }

    public static T GetOrAddComponent<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        return component != null ? component : go.AddComponent<T>();
    }

    public static void SetActive(this Component component, bool active)
    {
        component.gameObject.SetActive(active);
    }

    public static void SetActive(GameObject go, bool active)
    {
        go.SetActive(active);
    }

    public static void SetLocalX(Transform t, float x)
    {
        Vector3 p = t.localPosition;
        t.localPosition = new Vector3(x, p.y, p.z);
    }

    public static void SetLocalZ(Transform t, float z)
    {
        Vector3 p = t.localPosition;
        t.localPosition = new Vector3(p.x, p.y, z);
    }

    /// <summary>
    /// Turns t so its up axis points at target.
    /// </summary>
    public static void LookAtOnY(Transform t, Vector3 target)
    {
        t.up = (target - t.position).normalized;
    }

    public static void DrawWireSphere(Vector3 center, float radius, Color color)
    {
        Gizmos.color = color;
        Gizmos.DrawWireSphere(center, radius);
    }

    /// <summary>
    /// Hex as NGUI writes it, "RRGGBB" or "RRGGBBAA"; a leading '#' is allowed.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        hex = hex.TrimStart('#');
        float r = Convert.ToInt32(hex.Substring(0, 2), 16) / 255f;
        float g = Convert.ToInt32(hex.Substring(2, 2), 16) / 255f;
        float b = Convert.ToInt32(hex.Substring(4, 2), 16) / 255f;
        float a = hex.Length >= 8 ? Convert.ToInt32(hex.Substring(6, 2), 16) / 255f : 1f;
        return new Color(r, g, b, a);
    }

    /// <summary>
    /// "RRGGBB", the form NGUI colour tags take: "[" + ColorToHex(c) + "]".
    /// </summary>
    public static string ColorToHex(Color color)
    {
        return Mathf.RoundToInt(Mathf.Clamp01(color.r) * 255f).ToString("X2")
             + Mathf.RoundToInt(Mathf.Clamp01(color.g) * 255f).ToString("X2")
             + Mathf.RoundToInt(Mathf.Clamp01(color.b) * 255f).ToString("X2");
    }

    static readonly int[] romanValues = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
    static readonly string[] romanNumerals = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };

    /// <summary>
    /// 4 gives "IV", 14 gives "XIV"; 0 or less gives an empty string.
    /// </summary>
    public static string ConvertIntToRomanNumeral(int number)
    {
        StringBuilder result = new StringBuilder();
        for (int i = 0; i < romanValues.Length; i++)
        {
            while (number >= romanValues[i])
            {
                result.Append(romanNumerals[i]);
                number -= romanValues[i];
            }
        }
        return result.ToString();
    }

    /// <summary>
    /// Maps value from the range from1..to1 onto from2..to2 without clamping.
    /// </summary>
    public static float Remap(float value, float from1, float to1, float from2, float to2)
    {
        return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
    }

    /// <summary>
    /// Index into choices picked with the matching weights.
    /// </summary>
    public static int GetWeightedChoiceIndex(int[] choices, int[] weights)
    {
        return TinyRand.Weights(weights);
    }

    public static int GetWeightedChoice(int[] choices, int[] weights)
    {
        return choices[GetWeightedChoiceIndex(choices, weights)];
    }

    /// <summary>
    /// True with a chance of percent + bonusPercent out of 100.
    /// </summary>
    public static bool RollChance(float percent, int bonusPercent)
    {
        return UnityEngine.Random.Range(0f, 100f) < percent + bonusPercent;
    }

    public static IEnumerator Move(Transform trans, Vector3 startPos, Vector3 endPos, float time, AnimationCurve animCurve, bool hideWhenFinished = false, float startDelay = 0f, Action action = null)
    {
        return Coroutines.Move(trans, startPos, endPos, time, animCurve, hideWhenFinished, startDelay, action);
    }

    public static IEnumerator Move(Transform trans, Vector3 startPos, Vector3 endPos, float time, AnimationCurve animCurve, Action action)
    {
        return Coroutines.Move(trans, startPos, endPos, time, animCurve, false, 0f, action);
    }

    public static IEnumerator Scale(Transform trans, Vector3 startScale, Vector3 endScale, float time, AnimationCurve animCurve)
    {
        return Coroutines.Scale(trans, startScale, endScale, time, animCurve);
    }

    public static IEnumerator Bulge(Transform trans, Vector3 scaleTo, float time, AnimationCurve animCurveOut, AnimationCurve animCurveIn)
    {
        return Coroutines.Bulge(trans, scaleTo, time, animCurveOut, animCurveIn);
    }

    public static IEnumerator Fade(UIWidget widget, float startAlpha, float endAlpha, float time)
    {
        return Coroutines.Fade(widget, startAlpha, endAlpha, time);
    }

    /// <summary>
    /// Encryption is not part of this build: no caller turns it on (XMLUtil's decrypt/encrypt
    /// flags are off on every path), so a call fails instead of passing text through.
    /// </summary>
    public static string EncryptString(string text)
    {
        throw new NotSupportedException("String encryption is not part of this build.");
    }

    public static string DecryptString(string text)
    {
        throw new NotSupportedException("String decryption is not part of this build.");
    }
}
