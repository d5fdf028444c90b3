/// <summary>
/// A key item. The player's level of it (KeyItemInfo) goes from 0 (not owned) to maxLevel.
/// </summary>
public class KeyItemDef
{
    public int id;
    public string name;
    public string desc;
    public int maxLevel = 1;

    public KeyItemDef(int _id, string _name, string _desc)
    {
        id = _id;
        name = _name;
        desc = _desc;
    }
}
