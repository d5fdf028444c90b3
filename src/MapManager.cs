/*
 * Tracks world-map progress for the current player: node statuses, prize-collected flags and
 * unlock rules. It reads and writes these through Game.PlayerM.CurPlayer.MapInfo, and reads node
 * and prize definitions from Game.Data. Node actions open the popup that matches a node's type.
 * Prize checks pick the first uncollected prize on a node and award it once the player's score
 * reaches that prize's threshold. Within this class, AwardPrize is the only place that sets a
 * prize flag to 1 and grants its reward; the found-item, node-prize, award-all and reset paths all
 * go through it. The one instance field, lastPrizeWon, remembers the last consolation prize so
 * that consecutive draws differ.
 */
using UnityEngine;

public class MapManager
{
    /// <summary>
    /// Starts at -1, before any consolation prize has been drawn by this instance.
    /// </summary>
    private int lastPrizeWon=-1;
    public MapManager()
    {
    }

    /// <summary>
    /// With the default status of -1, every node goes back to its defaultStatus. Any other value is
    /// applied only to battle nodes. For example, status 6 sets every battle node to 6 while story
    /// and shop nodes take their defaults. All prize flags are then cleared, and the player is
    /// asked whether to grant every prize again.
    /// </summary>
    public void ResetMapInfo(int status = -1)
    {
        for (int i = 0; i < Game.Data.mapNodeData.mapData.Length; i++)
        {
            int value = (status == -1) ? Game.Data.mapNodeData.mapData[i].defaultStatus : status;

            // Non-battle node types ignore the requested status and always take their default.
            if (Game.Data.mapNodeData.mapData[i].nodeType != E.NodeType.Battle)
            {
                value = Game.Data.mapNodeData.mapData[i].defaultStatus;
            }

            SetNodeStatus(i, value);
        }

        // Prize flags are cleared before the confirmation is shown, so AwardAllPrizes, passed as
        // its callback, finds every prize uncollected and grants each one.
        for (int i = 0; i < Game.Data.prizeData.data.Length; i++)
        {
            Game.PlayerM.CurPlayer.MapInfo.prizesCollected[i] = 0;
        }
        Game.PopupM.CreateConfirmation(new object[] { "Confirm", "Unlock prizes as well?" }, false, AwardAllPrizes, null, null);
    }

    /// <summary>
    /// Grants every prize listed in each node's mapNodePrizes, with no popups. Prizes in
    /// mapFoundPrize lists are not included here. AwardPrize skips any prize already collected
    /// unless that prize is marked awardedMultipleTimes.
    /// </summary>
    public void AwardAllPrizes()
    {
        for (int i = 0; i < Game.Data.mapNodeData.mapData.Length; i++)
        {
            MapNodeDef mapNode = Game.Data.mapNodeData.mapData[i];
            if (mapNode.mapNodePrizes != null)
            {
                for (int j = 0; j < mapNode.mapNodePrizes.Length; j++)
                {
                    AwardPrize(mapNode.mapNodePrizes[j], false);
                }
            }
        }
    }

    /// <summary>
    /// Node ids index mapData directly. An out-of-range id logs an error and returns null rather
    /// than throwing.
    /// </summary>
    public MapNodeDef GetMapNodeByID(int id)
    {
        if (id >= 0 && id < Game.Data.mapNodeData.mapData.Length)
        {
            return Game.Data.mapNodeData.mapData[id];
        }
        Debug.LogError("ERROR! No Node data found by id " + id);
        return null;
    }

    /// <summary>
    /// A node is unlocked only when three gates all pass. First, node 1 must have a non-zero
    /// status, unless this node is node 1. Second, every requiredNodes row, read as [nodeId,
    /// minimumStatus], must be met; for example, row {3, 2} needs node 3 at status 2 or higher.
    /// Third, every required key item must have a non-zero status.
    /// </summary>
    public bool GetIsNodeUnlocked(int id)
    {
        MapNodeDef mapNode = GetMapNodeByID(id);

        // Until node 1 has any progress, it is the only node that can report as unlocked.
        if (mapNode.id != 1 && GetNodeStatus(1) == 0)
        {
            return false;
        }

        if (mapNode.requiredNodes != null)
        {
            for (int n = 0; n < mapNode.requiredNodes.GetLength(0); n++)
            {
                if (GetNodeStatus(mapNode.requiredNodes[n, 0]) < mapNode.requiredNodes[n, 1])
                {
                    return false;
                }
            }
        }

        if (mapNode.requiredKeyItems != null)
        {
            for (int n = 0; n < mapNode.requiredKeyItems.Length; n++)
            {
                if (Game.KeyItemM.GetKeyItemStatus(mapNode.requiredKeyItems[n]) == 0)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// The definition lookup only logs an error for a bad id. The status itself comes from the
    /// player's nodeStatus array, indexed by the same id.
    /// </summary>
    public int GetNodeStatus(int id)
    {
        MapNodeDef mapNode = GetMapNodeByID(id);
        return Game.PlayerM.CurPlayer.MapInfo.nodeStatus[id];
    }

    public void SetNodeStatus(int id, int value)
    {
        Game.PlayerM.CurPlayer.MapInfo.SetNodeStatus(id, value);
    }

    /// <summary>
    /// For an out-of-range id, this returns prize 0's definition, where GetMapNodeByID would return
    /// null.
    /// </summary>
    public PrizeDef GetPrizeDefByID(int id)
    {
        if (id < 0 || id >= Game.Data.prizeData.data.Length)
        {
            Debug.LogError("[Prize] Invalid prize id: " + id);
            id = 0; //default to first prize to avoid any null reference exceptions
        }
        return Game.Data.prizeData.data[id];
    }

    /// <summary>
    /// Returns a position within the node's mapNodePrizes array, not a prize id. For example, with
    /// prizes [10, 11, 12] and only prize 10 collected, it returns 1, and callers map that back to
    /// id 11. Returns -1 when the node has no prize list or every prize on it is collected.
    /// </summary>
    public int GetNextPrizeIndex(int id)
    {
        MapNodeDef mapNode = GetMapNodeByID(id);
        if (mapNode.mapNodePrizes != null)
        {
            for (int i = 0; i < mapNode.mapNodePrizes.Length; i++)
            {
                if (!GetPrizeCollected(mapNode.mapNodePrizes[i]))
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// The loop only matches ids inside the prize table, so an out-of-range id reports false. A
    /// flag of exactly 1 means collected.
    /// </summary>
    public bool GetPrizeCollected(int id)
    {
        for (int i = 0; i < Game.Data.prizeData.data.Length; i++)
        {
            if (i == id)
            {
                return (Game.PlayerM.CurPlayer.MapInfo.prizesCollected[i] == 1);
            }
        }
        return false;
    }

    /// <summary>
    /// Each auto-found prize whose flag is still 0 is awarded without the prize popup. A short tip
    /// is shown only when that prize's definition asks for one.
    /// </summary>
    public void CheckForFoundItem(MapNodeDef nodeDef)
    {
        //check for any auto found items
        if (nodeDef.mapFoundPrize != null)
        {
            for (int i = 0; i < nodeDef.mapFoundPrize.Length; i++)
            {
                if (Game.PlayerM.CurPlayer.MapInfo.prizesCollected[nodeDef.mapFoundPrize[i]] == 0)
                {
                    PrizeDef foundPrizeDef = Game.MapM.GetPrizeDefByID(nodeDef.mapFoundPrize[i]);
                    AwardPrize(foundPrizeDef.id, false);
                    //only show popup if it's important enough
                    if (foundPrizeDef.showPopup)
                    {
                        Game.UI.ShowTipText(new MapNodeTipInfo("Found " + foundPrizeDef.desc, 3f, "popUp_chest"));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Awards at most one prize per call: the node's next uncollected prize, once the player's
    /// current score reaches its scoreRequired. For example, with a threshold of 500 and a score of
    /// 480, nothing is awarded and the method returns false. The award shows the prize popup.
    /// </summary>
    public bool CheckNodePrize(MapNodeDef nodeDef)
    {
        bool collected = false;
        if (nodeDef != null)
        {
            if (nodeDef.mapNodePrizes != null)
            {
                if (nodeDef.mapNodePrizes.Length > 0)
                {
                    int index = Game.MapM.GetNextPrizeIndex(nodeDef.id);
                    if (index != -1)
                    {
                        PrizeDef prizeDef = Game.MapM.GetPrizeDefByID(nodeDef.mapNodePrizes[index]);
                        if (Game.PlayerM.GetScore() >= prizeDef.scoreRequired)
                        {
                            // The index came from an uncollected prize, so AwardPrize grants it
                            // here.
                            AwardPrize(prizeDef.id);

                            collected = true;
                        }
                    }
                }
            }
        }

        return collected;
    }

    //return an array of ints 0=total 1=complete
    public int[] GetCompleteCount()
    {
        int[] completeCount = new int[2];

        for (int i = 0; i < Game.Data.mapNodeData.mapData.Length; i++)
        {
            MapNodeDef node = Game.Data.mapNodeData.mapData[i];
            if (node.enabled)
            {
                switch (node.nodeType)
                {
                    case E.NodeType.Battle:
                        completeCount[0] += 6; //+6 since 5 prizes plus main stage for a total of 6 items per battle node
                        // The battle node's status is added as is, so it is counted as the number
                        // of its six items that are done.
                        completeCount[1] += Game.PlayerM.CurPlayer.MapInfo.nodeStatus[i];
                        break;
                    case E.NodeType.Challenge:
                    case E.NodeType.Minigame:
                        // The first element of GetPrizesCollected goes into the total and the
                        // second into the completed count.
                        completeCount[0] += node.GetPrizesCollected()[0];
                        completeCount[1] += node.GetPrizesCollected()[1];
                        break;
                    case E.NodeType.Story:
                        // A story node counts as one item, with its status added as the completed
                        // part.
                        completeCount[0]++;
                        completeCount[1] += Game.PlayerM.CurPlayer.MapInfo.nodeStatus[i];
                        break;
                }
            }
        }

        // Completion is turned into a rounded percentage; for example, 45 of 60 gives 75. Every
        // call also reports this percentage to the achievement manager.
        int mapProgress = Mathf.RoundToInt((float)completeCount[1] / completeCount[0] * 100f);
        Game.AchievementM.UpdateProgress(Sloot.ACHIEVEMENT_TYPE_WORLD_MAP_COMPLETE, mapProgress, -1, null, true);

        return completeCount;
    }

    /// <summary>
    /// A prize is granted when it is not yet collected, or when its definition allows repeat
    /// awards. Granting sets the flag, optionally shows the popup, reports achievement progress
    /// with the prize id, and then applies the reward by type. prizeValue, cast to int, serves as
    /// the amount for currencies, XP and orbs, and as the target id for gear, items, key items,
    /// spells, unlocks and pets. Returns whether the prize was granted.
    /// </summary>
    public bool AwardPrize(int id, bool showPopup = true)
    {
        bool retVal = false;

        PrizeDef prizeDef = Game.MapM.GetPrizeDefByID(id);
        bool isCollected = GetPrizeCollected(id);

        if ((isCollected == false || GetPrizeDefByID(id).awardedMultipleTimes == true))
        {
            retVal = true;

            Game.PlayerM.CurPlayer.MapInfo.prizesCollected[prizeDef.id] = 1;

            if (showPopup)
            {
                GameObject popupGo = Game.PopupM.SetActivePopup(E.PopupList.Prize);
                PopupPrize popup = popupGo.GetComponent<PopupPrize>();
                popup.SetValue(prizeDef, true);
            }

            // Runs for every granted prize, whatever its type.
            Game.AchievementM.UpdateProgress(Sloot.ACHIEVEMENT_TYPE_MINIBOSS_COMPLETE, 1f, prizeDef.id, null, true);

            switch (prizeDef.prizeType)
            {
                case PrizeTypes.Gold:
                    Game.PlayerM.IncreaseCurrency(E.Currency.Gold, (int)prizeDef.prizeValue);
                    break;

                case PrizeTypes.EpicCoins:
                    Game.PlayerM.IncreaseCurrency(E.Currency.Epic, (int)prizeDef.prizeValue);
                    break;

                case PrizeTypes.XP:
                    Game.PlayerM.CurPlayer.xp += (int)prizeDef.prizeValue;
                    break;

                case PrizeTypes.Gear:
                    GearDef gearDef = Game.GearM.GetGearByID((int)prizeDef.prizeValue);
                    Game.GearM.BoughtGear(gearDef, false);
                    break;

                case PrizeTypes.Item:
                    UseItemDef curItemDef = Game.UseItemM.GetItemById((int)prizeDef.prizeValue);
                    // Items take their count from quantity. prizeValue only selects which item.
                    Game.UseItemM.BoughtItem(curItemDef, false, prizeDef.quantity);
                    break;

                case PrizeTypes.KeyItem:
                    Game.KeyItemM.AddKeyItemLevel((int)prizeDef.prizeValue, false);
                    break;

                case PrizeTypes.Spell:
                    SpellDef spellDef = Game.SpellM.GetSpellById((int)prizeDef.prizeValue);
                    Game.SpellM.AcquiredSpell(spellDef, false);
                    break;

                case PrizeTypes.PetOrbs:
                    Game.PlayerM.CurPlayer.PetInfo.PetOrbs += (int)prizeDef.prizeValue;
                    break;

                case PrizeTypes.ChallengeTickets:
                    Game.PlayerM.IncreaseCurrency(E.Currency.Tickets, (int)prizeDef.prizeValue);
                    break;

                case PrizeTypes.SpecialUnlock:
                    // An unlock index outside the unlock table grants nothing, although the prize
                    // is still marked collected.
                    if (prizeDef.prizeValue >= 0 && prizeDef.prizeValue < Game.Data.specialUnlocks.data.Length)
                    {
                        Game.PlayerM.CurPlayer.specialUnlocks[(int)prizeDef.prizeValue] = 1;
                    }
                    break;

                case PrizeTypes.Pet:
                    // A pet the player does not own is bought at no cost. BuyPet then raises it to
                    // level 1 and equips it. An owned pet gains a level with no orb cost.
                    PetDef petDef = Game.PetM.GetPetByID((int)prizeDef.prizeValue);
                    if (petDef.GetLevel() == 0)
                    {
                        Game.PetM.BuyPet((int)prizeDef.prizeValue, false);
                    }
                    else
                    {
                        Game.PetM.AddPetLevel((int)prizeDef.prizeValue, false);
                    }
                    break;

            }


        }

        return retVal;
    }

    /// <summary>
    /// A null node is a no-op. Most node types open their own popup and hand it the node. Gamemode
    /// nodes start a game at once, using subTypeID as an index into gameModeData. Dungeon nodes
    /// open the dungeon popup without passing the node. Node types not listed do nothing.
    /// </summary>
    public void DoNodeAction(MapNodeDef nodeDef)
    {
        if (nodeDef == null)
        {
            return;
        }

        switch (nodeDef.nodeType)
        {
            case E.NodeType.Battle:
                GameObject popupGo = Game.PopupM.SetActivePopup(E.PopupList.NodeBattle);
                PopupNodeBattle popup = popupGo.GetComponent<PopupNodeBattle>();
                popup.SetValue(nodeDef);
                break;

            case E.NodeType.Gamemode:
                Game.StartGame(Game.Data.gameModes.gameModeData[nodeDef.subTypeID], nodeDef);
                break;

            case E.NodeType.Endless:
                GameObject endlessPopupGo = Game.PopupM.SetActivePopup(E.PopupList.NodeEndless);
                PopupNodeEndless endlessPopup = endlessPopupGo.GetComponent<PopupNodeEndless>();
                endlessPopup.SetValue(nodeDef);
                break;

            case E.NodeType.Story:
                GameObject storyPopupGo = Game.PopupM.SetActivePopup(E.PopupList.NodeStory);
                PopupNodeStory storyPopup = storyPopupGo.GetComponent<PopupNodeStory>();
                storyPopup.SetValue(nodeDef);
                break;

            case E.NodeType.Challenge:
                GameObject challengePopupGo = Game.PopupM.SetActivePopup(E.PopupList.NodeChallenge);
                PopupNodeChallenge challengePopup = challengePopupGo.GetComponent<PopupNodeChallenge>();
                challengePopup.SetValue(nodeDef);
                break;

            case E.NodeType.Minigame:
                GameObject minigamePopupGo = Game.PopupM.SetActivePopup(E.PopupList.NodeMinigame);
                // The minigame popup is driven by the same PopupNodeChallenge component as the
                // challenge popup.
                PopupNodeChallenge minigamePopup = minigamePopupGo.GetComponent<PopupNodeChallenge>();
                minigamePopup.SetValue(nodeDef);
                break;

            case E.NodeType.Shop:
                // Auto-found items are granted before the merchant opens.
                CheckForFoundItem(nodeDef);
                GameObject merchantPopupGo = Game.PopupM.SetActivePopup(E.PopupList.NodeMerchant);
                PopupNodeMerchant merchantPopup = merchantPopupGo.GetComponent<PopupNodeMerchant>();
                merchantPopup.SetValue(nodeDef);
                break;

            case E.NodeType.Dungeon:
                PopupManager.ShowDungeonPopup(DungeonPopupType.Main);
                break;

        }
    }

    /// <summary>
    /// Walks GameDetails.mapNodePath in order and returns the first node that is unlocked and still
    /// has status 0. Nodes that are locked or already in progress are skipped.
    /// </summary>
    public MapNodeDef GetLatestNode()
    {
        for (int i = 0; i < GameDetails.mapNodePath.Length; i++)
        {
            if (Game.MapM.GetMapNodeByID(GameDetails.mapNodePath[i]).GetIsUnlocked() && Game.MapM.GetMapNodeByID(GameDetails.mapNodePath[i]).GetStatus() == 0)
            {
                return Game.MapM.GetMapNodeByID(GameDetails.mapNodePath[i]);
            }
        }

        return null; // If every node is complete :|
    }

    /// <summary>
    /// A consolation prize is offered only when the node has score tiers and the player cannot earn
    /// a regular prize. The first tier row whose inclusive [min, max] range holds the score is
    /// used. For example, with tiers {{0,99},{100,299}} and a score of 150, row 1 is drawn from and
    /// the popup shows tier 2. Returns true only when a consolation popup was shown.
    /// </summary>
    public bool CheckForConsolationPrize(MapNodeDef mapNode)
    {
        if (mapNode.scoreNeeded != null)
        {
            // Because of the short-circuit, GetNextPrizeDef is reached only when some prize on the
            // node is still uncollected.
            if (mapNode.GetPrizesCollected()[1] == mapNode.mapNodePrizes.Length || Game.PlayerM.GetScore() < mapNode.GetNextPrizeDef().scoreRequired)
            {
                // Get Consolation prize
                for (int i = 0; i < mapNode.scoreNeeded.GetLength(0); i++)
                {
                    if (Game.PlayerM.GetScore() >= mapNode.scoreNeeded[i, 0] && Game.PlayerM.GetScore() <= mapNode.scoreNeeded[i, 1])
                    {
                        int[] prizes = new int[mapNode.tierRewards.GetLength(1)];
                        // Both arrays are filled to prizes.Length, so row i of tierRewards and row
                        // i of prizeChances are read at the same width.
                        int[] prizeWeights = new int[mapNode.prizeChances.GetLength(1)];
                        bool otherPrize = false;

                        for (int j = 0; j < prizes.Length; j++)
                        {
                            prizes[j] = mapNode.tierRewards[i, j];
                            prizeWeights[j] = mapNode.prizeChances[i, j];
                            // This flag is true when at least one entry with a positive weight
                            // differs from the previous prize. Without it, the retry loop below
                            // could never end when that prize is the tier's only weighted choice.
                            otherPrize |= prizes[j] != lastPrizeWon && prizeWeights[j] > 0;
                        }

                        int picked = Utils.GetWeightedChoice(prizes, prizeWeights);

                        // The draw is repeated until it differs from the previous consolation
                        // prize, so the same prize never comes twice in a row while the tier can
                        // draw another.
                        while (picked == lastPrizeWon && otherPrize)
                            picked = Utils.GetWeightedChoice(prizes, prizeWeights);

                        // Stored so that the next call on this instance avoids the same prize.
                        lastPrizeWon = picked;

                        GameObject popupGo = Game.PopupM.SetActivePopup(E.PopupList.ConsolationPrize);
                        PopupConsolationPrize popup = popupGo.GetComponent<PopupConsolationPrize>();
                        // The tier is passed to the popup 1-based.
                        popup.SetValue(Game.MapM.GetPrizeDefByID(picked), i + 1);

                        return true;

                    }
                }
            }
        }
        return false;
    }
}
