using UnityEngine;

/// <summary>
/// The daily dungeon's popup from the HUD's mod button: the current set's description and the
/// rules it plays by.
/// </summary>
public class PopupDungeonMod : NGUIPopup
{
    public UILabel labelDesc;
    public UILabel labelRules;

    public override void Awake()
    {
        base.Awake();
        DailyDungeonDef dungeon = Game.DailyDungeon;
        labelDesc.text = dungeon.curLevSet.levelSetDescription;
        labelRules.text = string.Empty;
        for (int i = 0; i < (int)ModeRules.END; i++)
        {
            if (dungeon.IsRuleInCurrentSet(i))
                labelRules.text += (ModeRules)i + "\n";
        }
    }
}
