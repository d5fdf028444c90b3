using System;
using UnityEngine;

/// <summary>
/// The daily dungeon's popup from the world map's dungeon node: today's dungeon, the distance run
/// toward its reward, and enter, which starts it once the wait after the last exit is over (until
/// then the wait shows in place of enter), while the day's dungeon settings are valid. The reward
/// button opens the reward teaser.
/// </summary>
public class PopupDungeonMain : NGUIPopup
{
    public UILabel labelName;
    public UILabel labelDesc;
    public UILabel labelProgress;
    public UILabel labelWait;
    public ButtonNGUI buttonEnter;
    public ButtonNGUI buttonReward;

    public override void Awake()
    {
        base.Awake();
        DailyDungeonDef dungeon = Game.DailyDungeon;
        labelName.text = dungeon.originalName;
        labelDesc.text = dungeon.description;
        labelProgress.text = dungeon.GetRoundedCurrentDistance() + "/" + dungeon.GetRoundedTargetDistance() + "m";
        buttonReward.ClickCallback = () => PopupManager.ShowDungeonPopup(DungeonPopupType.Teaser);
        buttonEnter.ClickCallback = () =>
        {
            Remove();
            Game.StartDailyD();
        };
        Update();
    }

    void Update()
    {
        int wait = Game.CurDungeonInfo.GetSecondsTillNextRun();
        buttonEnter.gameObject.SetActive(wait == 0 && Game.DungeonSettings.Valid);
        labelWait.text = wait > 0 ? "Enter again in " + TimeSpan.FromSeconds(wait).ToString(@"hh\:mm\:ss") : string.Empty;
    }
}
