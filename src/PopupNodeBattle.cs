using UnityEngine;

/// <summary>
/// A battle node of the world map: play runs the node's mode; master, once the node is beaten,
/// runs its master mode.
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
        buttonPlay.ClickCallback = () => Play(node.subTypeID);
        buttonMaster.ClickCallback = () => Play(node.masterModeId);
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

    void Play(int gameModeId)
    {
        Remove();
        Game.StartGame(Game.Data.gameModes.gameModeData[gameModeId], node);
    }
}
