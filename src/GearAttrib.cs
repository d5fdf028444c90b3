/// <summary>
/// An attribute bonus a piece of gear gives (GearDef.attribsD); the default is no bonus.
/// </summary>
public struct GearAttrib
{
    public float Value;

    public GearAttrib(float _value)
    {
        Value = _value;
    }

    public static explicit operator float(GearAttrib attrib)
    {
        return attrib.Value;
    }
}
