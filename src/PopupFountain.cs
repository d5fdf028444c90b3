using UnityEngine;

/// <summary>
/// The fountain's popup in the daily dungeon hub, opened by PopupManager.ShowDungeonPopup: the
/// hub's shop (PopupDungeonShop) with this visit's DailyDungeonShop.
/// </summary>
public class PopupFountain : NGUIPopup
{
    /// <summary>
    /// Set once the popup has shown during this hub visit; FountainAccess.ResetFountain clears it
    /// for the next visit.
    /// </summary>
    public static bool shownOnceInHub;

    public override void Awake()
    {
        base.Awake();
        PopupDungeonShop shop = GetComponent<PopupDungeonShop>();
        shop.Initialize();
        shop.SetContent(Game.DungeonShop);
    }

    void OnEnable()
    {
        shownOnceInHub = true;
    }
}
