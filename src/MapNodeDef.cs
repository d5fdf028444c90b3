/// <summary>
/// One world-map node. Its status, unlock state and prizes live with the player and MapManager.
/// </summary>
public class MapNodeDef
{
    public int id;
    public string name;
    public E.NodeType nodeType;
    // The game mode the node starts (gameModeData id), and its master mode (-1: none).
    public int subTypeID;
    public int masterModeId;
    public int area;

    public string desc = string.Empty;
    public string areaName = string.Empty;
    public string[] lockedText;
    public bool enabled = true;
    public bool isSecret;
    public bool isHidden;
    public bool isBossBattle;
    public float difficulty;
    public int defaultStatus;

    // Rows of {node id, minimum status}.
    public int[,] requiredNodes;
    public int[] requiredKeyItems;

    // Prize ids: found when the node is visited, and earned by score in list order.
    public int[] mapFoundPrize;
    public int[] mapNodePrizes;
    public MapNodeTipInfo[] mapNodeTipInfo;
    public MapShopInfo mapShopInfo;

    public bool spriteChanges = true;
    public string spriteName = "nodeBattle";
    public int spriteOffset;

    // Challenge and minigame nodes: ticket cost, icon, and the consolation prizes per score tier
    // (rows of scoreNeeded {min, max} go with the rows of tierRewards and prizeChances).
    public int challengeTicketCost;
    public string challengeIcon;
    public int[,] scoreNeeded;
    public int[,] tierRewards;
    public int[,] prizeChances;

    public MapNodeDef(int _id, string _name, E.NodeType _nodeType, int _subTypeID, int _masterModeId, int _area)
    {
        id = _id;
        name = _name;
        nodeType = _nodeType;
        subTypeID = _subTypeID;
        masterModeId = _masterModeId;
        area = _area;
    }

    public bool GetIsUnlocked()
    {
        return Game.MapM.GetIsNodeUnlocked(id);
    }

    public int GetStatus()
    {
        return Game.MapM.GetNodeStatus(id);
    }

    /// <summary>
    /// {number of node prizes, number collected}.
    /// </summary>
    public int[] GetPrizesCollected()
    {
        int[] counts = new int[2];
        if (mapNodePrizes != null)
        {
            counts[0] = mapNodePrizes.Length;
            for (int i = 0; i < mapNodePrizes.Length; i++)
            {
                if (Game.MapM.GetPrizeCollected(mapNodePrizes[i]))
                    counts[1]++;
            }
        }
        return counts;
    }

    /// <summary>
    /// The first node prize not yet collected, or null when all are.
    /// </summary>
    public PrizeDef GetNextPrizeDef()
    {
        int index = Game.MapM.GetNextPrizeIndex(id);
        return index == -1 ? null : Game.MapM.GetPrizeDefByID(mapNodePrizes[index]);
    }
}
