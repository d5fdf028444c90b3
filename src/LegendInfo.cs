using System;
using System.Collections.Generic;

/// <summary>
/// Player-specific information (legend levels, perk points, etc.) to be stored with playerData
/// </summary>
[Serializable]
public class LegendInfo {
    public int legendLevel;
    public int legendXP;
    public int perkPoints;
    public List<int> perkLevels;
    
    public LegendInfo() {
    }

    public void Init() {
        int diff = 0;
        if (perkLevels == null)
            perkLevels = new List<int>();
        // Pads with level 0 until the list matches the perk list; a longer saved list is never
        // trimmed.
        diff = Game.Data.perkData.data.Length - perkLevels.Count;
        if (diff > 0) {
            for (int i = 0; i < diff; i++) {
                perkLevels.Add(0);
            }
        }
    }
}
