using System;
using UnityEngine;

/// <summary>
/// Closes the active popup. A popup that animates its own exit sets secondaryAction, which then
/// runs instead and removes the popup itself.
/// </summary>
public class ButtonClosePopup : ButtonNGUI
{
    public Action secondaryAction;

    public override void Awake()
    {
        base.Awake();
        ClickCallback = () =>
        {
            if (secondaryAction != null)
                secondaryAction();
            else
                Game.PopupM.RemoveActivePopup();
        };
    }
}
