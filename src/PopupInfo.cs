using System;
using UnityEngine;

/// <summary>
/// A message with an icon. Okay closes it and then runs the callback; cancel, shown unless okOnly,
/// only closes it.
/// </summary>
public class PopupInfo : NGUIPopup
{
    public UILabel labelTitle;
    public UILabel labelDesc;
    public UISprite spriteIcon;
    public ButtonNGUI buttonOkay;
    public ButtonNGUI buttonCancel;

    public override void Awake()
    {
        base.Awake();
        buttonOkay.ClickCallback = () =>
        {
            Remove();
            CallBack();
        };
        buttonCancel.ClickCallback = Remove;
    }

    public void SetValues(string title, string desc, string icon, Action callback, bool okOnly = true)
    {
        labelTitle.text = title;
        labelDesc.text = desc;
        spriteIcon.spriteName = icon;
        SetCallBack(callback);
        buttonCancel.gameObject.SetActive(!okOnly);
    }
}
