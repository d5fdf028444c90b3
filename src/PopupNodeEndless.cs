using UnityEngine;

/// <summary>
/// An endless node of the world map: the node's best and play, which runs its mode.
/// </summary>
public class PopupNodeEndless : NGUIPopup
{
    public UILabel labelName;
    public UILabel labelDesc;
    public UILabel labelBest;
    public ButtonNGUI buttonPlay;

    MapNodeDef node;

    public override void Awake()
    {
        base.Awake();
        buttonPlay.ClickCallback = () =>
        {
            Remove();
            Game.StartGame(Game.Data.gameModes.gameModeData[node.subTypeID], node);
        };
    }

    public void SetValue(MapNodeDef nodeDef)
    {
        node = nodeDef;
        labelName.text = node.name;
        labelDesc.text = node.desc;
        labelBest.text = "Best: " + Game.PlayerM.CurPlayer.MapInfo.modeBest[node.subTypeID];
    }
}
