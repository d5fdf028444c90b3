using UnityEngine;

/// <summary>
/// A button of the daily dungeon hub; HUD.HideStuffForHub shows them when the hub appears.
/// </summary>
public class DailyDungeonHubButtons : ButtonNGUI
{
}
