using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The world map: one node button per enabled map node, showing its name, lock and status, and the
/// part of the map completed. A tap on an unlocked node runs MapManager.DoNodeAction; a locked one
/// only shows its locked text.
/// </summary>
public class PanelWorldMap : Panel
{
    public UIGrid gridNodes;
    public UILabel labelComplete;

    readonly List<MapNodeDef> nodeDefs = new List<MapNodeDef>();
    readonly List<Transform> nodes = new List<Transform>();

    public override void Awake()
    {
        base.Awake();
        GameObject nodePrefab = Resources.Load<GameObject>("UI/Cmps/cmpMapNode");
        foreach (MapNodeDef def in Game.Data.mapNodeData.mapData)
        {
            if (!def.enabled)
                continue;

            MapNodeDef nodeDef = def;
            GameObject node = NGUITools.AddChild(gridNodes.gameObject, nodePrefab);
            node.name = "node" + def.id;
            node.GetComponent<ButtonNGUI>().ClickCallback = () => NodeClicked(nodeDef);
            Utils.GetChildLabel(node.transform, "labelName").text = def.name;
            nodeDefs.Add(def);
            nodes.Add(node.transform);
        }
        gridNodes.repositionNow = true;
    }

    void Start()
    {
        Hide();
    }

    void Update()
    {
        if (Game.CanBackOutPanel(gameObject))
        {
            Game.UI.ShowPanel(UIManager.Panels.GameMode);
        }
    }

    public override void Init(Context ctx = null)
    {
        base.Init(ctx);
        UpdateContents();
    }

    public void UpdateContents()
    {
        for (int i = 0; i < nodes.Count; i++)
        {
            bool unlocked = nodeDefs[i].GetIsUnlocked();
            // Hidden nodes appear once they are unlocked.
            nodes[i].gameObject.SetActive(unlocked || !nodeDefs[i].isHidden);
            Utils.SetActive(nodes[i].Find("spriteLock"), !unlocked);
            Utils.GetChildLabel(nodes[i], "labelStatus").text = unlocked ? nodeDefs[i].GetStatus().ToString() : string.Empty;
        }
        int[] complete = Game.MapM.GetCompleteCount();
        labelComplete.text = Mathf.RoundToInt(100f * complete[1] / complete[0]) + "% Complete";
    }

    void NodeClicked(MapNodeDef def)
    {
        if (def.GetIsUnlocked())
        {
            Game.MapM.DoNodeAction(def);
        }
        else if (def.lockedText != null)
        {
            Game.UI.ShowTextSlideout(string.Join(": ", def.lockedText));
        }
    }
}
