using UnityEngine;

/// <summary>
/// The end of a challenge or minigame run: its score and the score the node's next prize needs.
/// Okay goes back to the world map.
/// </summary>
public class PopupChallengeOver : NGUIPopup
{
    public UILabel labelName;
    public UILabel labelScore;
    public UILabel labelNextPrize;
    public ButtonNGUI buttonOkay;

    public override void Awake()
    {
        base.Awake();
        buttonOkay.ClickCallback = () =>
        {
            Remove();
            Game.UI.ShowPanel(UIManager.Panels.WorldMap);
        };
    }

    public void SetValue(MapNodeDef node, int score)
    {
        labelName.text = node.name;
        labelScore.text = score.ToString();
        PrizeDef next = node.GetNextPrizeDef();
        labelNextPrize.text = next == null ? "All prizes won!" : "Next prize at " + next.scoreRequired;
    }
}
