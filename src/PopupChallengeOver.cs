using UnityEngine;

/// <summary>
/// The end of a challenge or minigame run: its score and the score the node's next prize needs.
/// Okay goes back to the world map.
/// </summary>
public class PopupChallengeOver : PopupRunEnd
{
    public UILabel labelName;
    public UILabel labelScore;
    public UILabel labelNextPrize;

    public void SetValue(MapNodeDef node, int score)
    {
        labelName.text = node.name;
        labelScore.text = score.ToString();
        PrizeDef next = node.GetNextPrizeDef();
        labelNextPrize.text = next == null ? "All prizes won!" : "Next prize at " + next.scoreRequired;
    }
}
