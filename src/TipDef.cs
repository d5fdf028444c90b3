/// <summary>
/// A one-time tip shown in the info popup (Game.CheckTip).
/// </summary>
public class TipDef
{
    public string title;
    public string desc;
    public string iconName;

    public TipDef(string _title, string _desc, string _iconName)
    {
        title = _title;
        desc = _desc;
        iconName = _iconName;
    }
}
