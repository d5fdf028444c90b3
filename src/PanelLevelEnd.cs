using UnityEngine;

/// <summary>
/// The level-end screen slot of UIManager.Panels. It starts hidden like the other panels.
/// </summary>
public class PanelLevelEnd : Panel
{
    void Start()
    {
        Hide();
    }
}
