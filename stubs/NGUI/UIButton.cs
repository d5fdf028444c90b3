// Stands in for NGUI's UIButton: runs its onClick delegates when the object gets OnClick.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    protected virtual void OnClick()
    {
        if (enabled) EventDelegate.Execute(onClick);
    }
}
