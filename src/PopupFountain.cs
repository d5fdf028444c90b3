using UnityEngine;

/// <summary>
/// The fountain's popup in the daily dungeon hub, opened by PopupManager.ShowDungeonPopup.
/// </summary>
public class PopupFountain : NGUIPopup
{
    /// <summary>
    /// Set once the popup has shown during this hub visit; FountainAccess.ResetFountain clears it
    /// for the next visit.
    /// </summary>
    public static bool shownOnceInHub;

    void OnEnable()
    {
        shownOnceInHub = true;
    }
}
