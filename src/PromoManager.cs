using UnityEngine;

/// <summary>
/// The server's running promotion pays its bonus at the end of a run of its game type (-1: any):
/// gold for the distance run and more Epic coins, each Value times the base.
/// </summary>
public static class PromoManager
{
    /// <summary>
    /// Raises the run's gold and Epic coins before they are paid out.
    /// </summary>
    public static void CheckGoldAndEpic()
    {
        GamePromo promo = Game.ServerSettings.CurrentPromo;
        if (promo == null || !promo.Active || (promo.GameType != -1 && promo.GameType != (int)Game.ActiveGameMode.gameType))
            return;
        if (promo.IsTotalDistanceGoldReward)
            Game.PlayerM.gold += Mathf.RoundToInt(Game.PlayerM.GetDistance() * promo.Value);
        if (promo.IsBonusEpicReward)
            Game.PlayerM.currencyEpicCoins += Mathf.RoundToInt(Game.PlayerM.currencyEpicCoins * promo.Value);
    }
}
