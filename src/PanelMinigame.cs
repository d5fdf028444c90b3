using UnityEngine;

/// <summary>
/// Shown instead of the HUD for a minigame run; Game.StartGame hands it the minigame's id.
/// </summary>
public class PanelMinigame : Panel
{
    public UILabel labelName;
    public UILabel labelDesc;

    void Start()
    {
        Hide();
    }

    public override void Init(Context ctx = null)
    {
        base.Init(ctx);
        MinigameDef def = Game.Data.minigameData.data[(int)ctx["MinigameID"]];
        labelName.text = def.name;
        labelDesc.text = def.desc;
    }
}
