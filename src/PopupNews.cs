using UnityEngine;

/// <summary>
/// The server's news notification. Its close button removes it.
/// </summary>
public class PopupNews : NGUIPopup
{
    public UILabel labelDate;
    public UILabel labelTitle;
    public UILabel labelMessage;

    public void SetContents(string date, string title, string message)
    {
        labelDate.text = date;
        labelTitle.text = title;
        labelMessage.text = message;
    }
}
