/// <summary>
/// A status effect on the player or an enemy: values[i] added to attribs[i] for duration seconds.
/// </summary>
public class StatusEffectDef
{
    public int id;
    public string name;
    public E.Attribs[] attribs;
    public float[] values;
    public float duration;
}
