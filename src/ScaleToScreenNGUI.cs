using UnityEngine;

/// <summary>
/// Sizes the widget to cover the whole screen, as a click shield behind a popup.
/// </summary>
public class ScaleToScreenNGUI : MonoBehaviour
{
    void Start()
    {
        GetComponent<UIWidget>().SetDimensions(Screen.width, Screen.height);
    }
}
