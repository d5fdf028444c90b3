using UnityEngine;

/// <summary>
/// A button of the daily dungeon hub; HUD.HideStuffForHub shows them when the hub appears. It
/// leaves the hub and sends the hero on to the next floor.
/// </summary>
public class DailyDungeonHubButtons : ButtonNGUI
{
    public override void Awake()
    {
        base.Awake();
        ClickCallback = () =>
        {
            FountainAccess.exitingHub = true;
            Game.EnviroM.ShowDailyDungeonHub(false, true);
        };
    }
}
