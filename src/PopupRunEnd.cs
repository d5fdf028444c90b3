using UnityEngine;

/// <summary>
/// Base of the popups that end a challenge or minigame run: Okay closes the popup and goes back to
/// the world map.
/// </summary>
public class PopupRunEnd : NGUIPopup
{
    public ButtonNGUI buttonOkay;

    public override void Awake()
    {
        base.Awake();
        buttonOkay.ClickCallback = () =>
        {
            Remove();
            Game.UI.ShowPanel(UIManager.Panels.WorldMap);
        };
    }
}
