using UnityEngine;

/// <summary>
/// Okay of an options popup: resumes the game clock the popup paused and removes the popup.
/// </summary>
public class ButtonOptionsOkay : ButtonNGUI
{
    public override void Awake()
    {
        base.Awake();
        ClickCallback = () =>
        {
            Transform t = transform;
            while (t.GetComponent<NGUIPopup>() == null)
                t = t.parent;
            Game.Clock.Resume();
            t.GetComponent<NGUIPopup>().Remove();
        };
    }
}
