/// <summary>
/// Game.PrestigeM: legend levels and perks. Building it fills LegendBonusData, the table of the
/// legend level bonuses that PopupLegendBonus lists.
/// </summary>
public class PrestigeManager
{
    public PrestigeManager()
    {
        LegendBonusData.Initialize();
    }
}
