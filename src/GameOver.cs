/*
 * Awake wires the Continue button and Start hides the panel until it is shown. Init fills the
 * labels from Game.PlayerM and the context, and records where Continue goes.
 */
using UnityEngine;

/// <summary>
/// Shown by Game.ProcessGameOver with the run's totals. Continue goes back to the map after a map
/// or dungeon run, else to the player panel.
/// </summary>
public class GameOver : Panel
{
    public UILabel labelTitle;
    public UILabel labelDistance;
    public UILabel labelGold;
    public UILabel labelKills;
    public UILabel labelBest;
    public ButtonNGUI buttonContinue;

    /// <summary>
    /// Set in Init and read by Continue, so Init must run before the button is pressed.
    /// </summary>
    bool backToMap;

    public override void Awake()
    {
        base.Awake();
        buttonContinue.ClickCallback = Continue;
    }

    void Start()
    {
        Hide();
    }

    public override void Init(Context ctx = null)
    {
        base.Init(ctx);

        // ctx must not be null and must hold bools under "IsDailyD" and "FinishedMode", or these
        // casts fail.
        bool isDailyD = (bool)ctx["IsDailyD"];
        backToMap = isDailyD || Game.ActiveMapNode != null;

        labelTitle.text = (bool)ctx["FinishedMode"] ? "Complete!" : "Game Over";
        labelDistance.text = Game.PlayerM.GetDistance() + "m";
        // Epic modes show epic coins; Gold and Both modes show gold.
        labelGold.text = (Game.ActiveGameMode.currency == GameProgress.CurrencyTypes.Epic ? Game.PlayerM.currencyEpicCoins : Game.PlayerM.gold).ToString();
        labelKills.text = Game.PlayerM.enemyKills.ToString();
        // The daily dungeon keeps its own furthest distance; other modes look up modeBest by mode
        // id.
        labelBest.text = "Best: " + (isDailyD ? Game.PlayerM.CurPlayer.furthestDailyDungeonDist : Game.PlayerM.CurPlayer.MapInfo.modeBest[Game.ActiveGameMode.id]);
    }

    void Continue()
    {
        Game.UI.ShowPanel(backToMap ? UIManager.Panels.WorldMap : UIManager.Panels.Player);
    }
}
