/// <summary>
/// The bonus of one legend level: values[i] added to attribs[i]; desc is its label.
/// </summary>
public class LegendBonusDef
{
    public string desc;
    public float[] values;
    public E.Attribs[] attribs;

    public LegendBonusDef(string _desc)
    {
        desc = _desc;
    }
}
