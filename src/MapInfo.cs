using System;

/// <summary>
/// The player's world map: each node's status, each prize collected (1), and the best score and
/// number of finishes of each game mode.
/// </summary>
public class MapInfo
{
    public int[] nodeStatus = new int[0];
    public int[] prizesCollected = new int[0];
    public int[] modeBest = new int[0];
    public int[] modeCompleted = new int[0];

    /// <summary>
    /// Grows the arrays to the current tables; a new node starts at its default status.
    /// </summary>
    public void Init()
    {
        MapNodeDef[] nodes = Game.Data.mapNodeData.mapData;
        int oldCount = nodeStatus.Length;
        if (oldCount < nodes.Length)
        {
            Array.Resize(ref nodeStatus, nodes.Length);
            for (int i = oldCount; i < nodes.Length; i++)
                nodeStatus[i] = nodes[i].defaultStatus;
        }
        if (prizesCollected.Length < Game.Data.prizeData.data.Length)
            Array.Resize(ref prizesCollected, Game.Data.prizeData.data.Length);
        if (modeBest.Length < Game.Data.gameModes.gameModeData.Length)
            Array.Resize(ref modeBest, Game.Data.gameModes.gameModeData.Length);
        if (modeCompleted.Length < Game.Data.gameModes.gameModeData.Length)
            Array.Resize(ref modeCompleted, Game.Data.gameModes.gameModeData.Length);
    }

    public void SetNodeStatus(int id, int value)
    {
        nodeStatus[id] = value;
    }
}
