using UnityEngine;
using System.Collections;


/// <summary>
/// On Start, unless fadeIn is false, panel alpha goes from 0 to 1 over 0.25 seconds of game clock.
/// </summary>
[RequireComponent (typeof(UIPanel))]
public class NGUIPopup : MonoBehaviour
{
    private UIPanel panel;

    public System.Action callBack;
    public System.Action closeCallback;
    public bool fadeIn = true;

    public virtual void Awake ()
    {
        panel = GetComponent<UIPanel>();
    }

    public virtual void Start ()
    {
        if (panel != null && fadeIn)
        {
            panel.alpha = 0.0f;
            StartCoroutine(FadeIn(0.25f));
        }
    }

    private IEnumerator FadeIn(float seconds)
    {
        float t = 0;
        while (t < 1)
        {
            t = t + Game.Clock.deltaTime / seconds;
            panel.alpha = t;
            yield return null;
        }
    }

    //main callback for buttons attached to this popup
    public void CallBack()
    {
        // With no callback set, the button does nothing. SetCallBack replaces the callback rather
        // than adding one.
        if (callBack != null)
        {
            callBack();
        }
    }

    public void SetCallBack (System.Action call)
    {
        callBack = call;
    }

    public void Remove()
    {
        if (closeCallback != null)
        {
            closeCallback();
        }
        // closeCallback runs before the popup manager removes the active popup.
        Game.PopupM.RemoveActivePopup(false);
    }
}
