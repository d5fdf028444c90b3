/// <summary>
/// How an attribute's value is kept and shown (UIManager.GetAttribDisplayValue): valueClamp and
/// displayClamp are {min, max} ranges (null: none), displayValueModifier scales the shown value.
/// </summary>
public class AttributeDef
{
    public E.Attribs attrib;
    public float[] valueClamp;
    public float[] displayClamp;
    public float displayValueModifier = 1f;
    public bool isLowerBetter;

    public AttributeDef(E.Attribs _attrib)
    {
        attrib = _attrib;
    }
}
