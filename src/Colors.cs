using UnityEngine;

/// <summary>
/// Named UI colours (UIYellow and UIPurple are GameDetails.UIColors 3 and 5) and the confetti
/// palette.
/// </summary>
public static class Colors
{
    public static readonly Color UIYellow = new Color(1f, 0.77f, 0.03f);
    public static readonly Color UIYellowOL = new Color(0.45f, 0.25f, 0f);
    public static readonly Color UIPurple = new Color(0.76f, 0.36f, 1f);
    public static readonly Color UIFillBar = new Color(0.3f, 0.75f, 1f);
    public static readonly Color UIFillBarBG = new Color(0.1f, 0.15f, 0.25f);

    /// <summary>
    /// Alpha of the click shield that dims the screen behind a popup.
    /// </summary>
    public const float FinalFadeDim = 0.75f;

    static readonly Color[] confetti = new Color[] {
        new Color(1f, 0.3f, 0.3f), new Color(1f, 0.6f, 0.1f), new Color(1f, 0.9f, 0.2f),
        new Color(0.3f, 0.9f, 0.3f), new Color(0.3f, 0.6f, 1f), new Color(0.7f, 0.4f, 1f),
        new Color(1f, 0.5f, 0.8f) };

    public static Color RandConfettiColor()
    {
        return confetti[Random.Range(0, confetti.Length)];
    }
}
