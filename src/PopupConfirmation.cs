/*
 * Fills a question's title, message, optional frame sprite and button labels, then routes every
 * answer (yes, no or back key) through Answer, which takes the popup off the shared list, destroys
 * it and only then runs that answer's action.
 */
using System;
using UnityEngine;

/// <summary>
/// The question PopupManager.CreateConfirmation opens. It stays in PopupManager.activeOtherUI until
/// answered; the back key answers no.
/// </summary>
public class PopupConfirmation : MonoBehaviour
{
    public UILabel labelTitle;
    public UILabel labelMessage;
    public UISprite spriteFrame;
    public ButtonNGUI buttonYes;
    public ButtonNGUI buttonNo;

    /// <summary>
    /// Kept so the back key in Update runs the same action as the no button.
    /// </summary>
    Action noAction;

    public void SetValues(string title, string message, bool okOnly, Action yes, Action no, string frameSprite)
    {
        labelTitle.text = title;
        labelMessage.text = message;
        if (frameSprite != null)
            spriteFrame.spriteName = frameSprite;

        noAction = no;
        // With okOnly, yes is hidden and the no button reads OK, so OK runs the no action.
        buttonYes.gameObject.SetActive(!okOnly);
        Utils.GetChildLabel(buttonYes.transform, "label").text = "Yes";
        Utils.GetChildLabel(buttonNo.transform, "label").text = okOnly ? "OK" : "No";
        buttonYes.ClickCallback = () => Answer(yes);
        buttonNo.ClickCallback = () => Answer(no);
    }

    void Update()
    {
        if (Game.CanBackOutOtherUIThing(gameObject))
            Answer(noAction);
    }

    /// <summary>
    /// The action runs last, after this popup has left activeOtherUI and been marked for
    /// destruction.
    /// </summary>
    void Answer(Action action)
    {
        PopupManager.activeOtherUI.Remove(gameObject);
        Destroy(gameObject);
        Utils.SafeInvoke(action);
    }
}
