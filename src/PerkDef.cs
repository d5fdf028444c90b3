/// <summary>
/// A legend perk of group 1-5: at level L it adds values[row, L] to attribs[row]; a level costs
/// cost perk points.
/// </summary>
public class PerkDef
{
    public int id;
    public string name;
    public string desc;
    public int group;
    public float[,] values;
    public E.Attribs[] attribs;
    public int cost = 1;

    public PerkDef(int _id, string _name, string _desc, int _group, float[,] _values, E.Attribs[] _attribs)
    {
        id = _id;
        name = _name;
        desc = _desc;
        group = _group;
        values = _values;
        attribs = _attribs;
    }
}
