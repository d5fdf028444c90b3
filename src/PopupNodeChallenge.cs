using UnityEngine;

/// <summary>
/// A challenge or minigame node of the world map: play spends the node's challenge tickets and runs
/// its mode; without enough tickets it offers the shop instead.
/// </summary>
public class PopupNodeChallenge : NGUIPopup
{
    public UILabel labelName;
    public UILabel labelDesc;
    public UILabel labelCost;
    public UILabel labelNextPrize;
    public ButtonNGUI buttonPlay;

    MapNodeDef node;

    public override void Awake()
    {
        base.Awake();
        buttonPlay.ClickCallback = Play;
    }

    public void SetValue(MapNodeDef nodeDef)
    {
        node = nodeDef;
        labelName.text = node.name;
        labelDesc.text = node.desc;
        labelCost.text = node.challengeTicketCost.ToString();
        PrizeDef next = node.GetNextPrizeDef();
        labelNextPrize.text = next == null ? string.Empty : next.desc + " at " + next.scoreRequired;
    }

    void Play()
    {
        if (!Game.PlayerM.HasCurrency(E.Currency.Tickets, node.challengeTicketCost))
        {
            UIManager.ShowNotEnoughChallengeTickets();
            return;
        }
        Game.PlayerM.DecreaseCurrency(E.Currency.Tickets, node.challengeTicketCost);
        Remove();
        Game.StartGame(Game.Data.gameModes.gameModeData[node.subTypeID], node);
    }
}
