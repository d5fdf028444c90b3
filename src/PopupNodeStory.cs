using UnityEngine;

/// <summary>
/// A story node of the world map. Reading it to the end (okay) hands over what the node holds
/// (its found prizes) and completes the node, which unlocks the nodes that need it.
/// </summary>
public class PopupNodeStory : NGUIPopup
{
    public UILabel labelName;
    public UILabel labelDesc;
    public ButtonNGUI buttonOkay;

    MapNodeDef node;

    public override void Awake()
    {
        base.Awake();
        buttonOkay.ClickCallback = () =>
        {
            Remove();
            Game.MapM.CheckForFoundItem(node);
            if (node.GetStatus() == 0)
            {
                Game.MapM.SetNodeStatus(node.id, 1);
                Game.UI.panelWorldMap.UpdateContents();
            }
        };
    }

    public void SetValue(MapNodeDef nodeDef)
    {
        node = nodeDef;
        labelName.text = node.name;
        labelDesc.text = node.desc;
    }
}
