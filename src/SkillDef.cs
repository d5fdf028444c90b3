/// <summary>
/// A skill points are spent on: each point adds values[point - 1] to attrib, up to maxPoints.
/// </summary>
public class SkillDef
{
    public E.Attribs attrib;
    public float[] values;
    public int maxPoints;

    public int GetPropsMaxPoints()
    {
        return maxPoints;
    }
}
