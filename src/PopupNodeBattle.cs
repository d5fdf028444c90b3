using UnityEngine;

/// <summary>
/// A battle node of the world map: play runs the node's mode; master, once the node is beaten,
/// runs its master mode. Each finished master run raises the node one step (status 2-6, Master I-V
/// on the HUD; 6 pays the mastered prize); a replay of the plain stage leaves a higher status.
/// </summary>
public class PopupNodeBattle : NGUIPopup
{
    public UILabel labelName;
    public UILabel labelDesc;
    public UILabel labelNextPrize;
    public ButtonNGUI buttonPlay;
    public ButtonNGUI buttonMaster;

    MapNodeDef node;

    public override void Awake()
    {
        base.Awake();
        buttonPlay.ClickCallback = () => Play(node.subTypeID, Mathf.Max(node.GetStatus(), 1));
        buttonMaster.ClickCallback = () => Play(node.masterModeId, Mathf.Min(node.GetStatus() + 1, 6));
    }

    public void SetValue(MapNodeDef nodeDef)
    {
        node = nodeDef;
        labelName.text = node.name;
        labelDesc.text = node.desc;
        PrizeDef next = node.GetNextPrizeDef();
        labelNextPrize.text = next == null ? string.Empty : next.desc + " at " + next.scoreRequired;
        buttonMaster.gameObject.SetActive(node.masterModeId != -1 && node.GetStatus() > 0);
    }

    void Play(int gameModeId, int finishStatus)
    {
        Remove();
        GameModeDef mode = Game.Data.gameModes.gameModeData[gameModeId];
        mode.finishStatus = finishStatus;
        Game.StartGame(mode, node);
    }
}
