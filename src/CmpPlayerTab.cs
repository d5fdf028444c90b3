using System;
using UnityEngine;

/// <summary>
/// A tab of the player panel: the player's level and attributes. Each child label named after an
/// E.Attribs member shows that attribute's display value.
/// </summary>
public class CmpPlayerTab : MonoBehaviour
{
    public UILabel labelLevel;

    UILabel[] statLabels;
    E.Attribs[] stats;

    void Awake()
    {
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        int count = 0;
        stats = new E.Attribs[labels.Length];
        statLabels = new UILabel[labels.Length];
        foreach (UILabel label in labels)
        {
            E.Attribs attrib;
            if (Enum.TryParse(label.name, out attrib))
            {
                stats[count] = attrib;
                statLabels[count++] = label;
            }
        }
        Array.Resize(ref stats, count);
        Array.Resize(ref statLabels, count);
    }

    public void Init()
    {
        labelLevel.text = "Lv. " + Game.PlayerM.CurPlayer.level;
        for (int i = 0; i < stats.Length; i++)
        {
            statLabels[i].text = GameDetails.GetAttribText(stats[i]) + " " + Game.UI.GetAttribDisplayValue(stats[i]);
        }
    }
}
