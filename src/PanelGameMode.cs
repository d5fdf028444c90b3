using UnityEngine;

/// <summary>
/// Picks the mode of the next run through Game.StartGameMode. Hero and Ultra stay locked (and do
/// not start) until hero mode is unlocked; Challenge opens the world map.
/// </summary>
public class PanelGameMode : Panel
{
    public ButtonNGUI buttonEndless;
    public ButtonNGUI buttonHero;
    public ButtonNGUI buttonUltra;
    public ButtonNGUI buttonChallenge;

    public override void Awake()
    {
        base.Awake();
        buttonEndless.ClickCallback = () => Game.StartGameMode(E.GameModes.Endless);
        buttonChallenge.ClickCallback = () => Game.StartGameMode(E.GameModes.Challenge);
        buttonHero.ClickCallback = () => StartLocked(E.GameModes.Hero);
        buttonUltra.ClickCallback = () => StartLocked(E.GameModes.Ultra);
    }

    void Start()
    {
        Hide();
    }

    void Update()
    {
        if (Game.CanBackOutPanel(gameObject))
        {
            Game.UI.ShowPanel(UIManager.Panels.Player);
        }
    }

    public override void Init(Context ctx = null)
    {
        base.Init(ctx);
        bool unlocked = Game.GetHeroModeUnlocked();
        Utils.SetActive(buttonHero.transform.Find("spriteLock"), !unlocked);
        Utils.SetActive(buttonUltra.transform.Find("spriteLock"), !unlocked);
    }

    void StartLocked(E.GameModes mode)
    {
        if (Game.GetHeroModeUnlocked())
        {
            Game.StartGameMode(mode);
        }
    }
}
