using UnityEngine;

/// <summary>
/// The first screen. Play leads to the player panel, or to the intro before the first run; the back
/// key asks before quitting.
/// </summary>
public class MainMenu : Panel
{
    public ButtonNGUI buttonPlay;

    public override void Awake()
    {
        base.Awake();
        buttonPlay.ClickCallback = Play;
    }

    void Update()
    {
        if (Game.CanBackOutPanel(gameObject) && !Game.showingQuitConfirmation)
        {
            Game.showingQuitConfirmation = true;
            Game.Clock.Pause();
            Game.PopupM.CreateConfirmation(new object[] { "Quit?", "Do you want to leave the game?" }, false, Game.Quit, Game.Resume);
        }
    }

    void Play()
    {
        // The intro's continue button starts the first Endless run.
        Game.UI.ShowPanel(Game.PlayerM.CurPlayer.sawTutorial ? UIManager.Panels.Player : UIManager.Panels.Intro);
    }
}
