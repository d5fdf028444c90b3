/// <summary>
/// A float value read through Get(), added like a plain float.
/// </summary>
public struct SafeFloat
{
    float value;

    public SafeFloat(float value)
    {
        this.value = value;
    }

    public float Get()
    {
        return value;
    }

    public static SafeFloat operator +(SafeFloat a, SafeFloat b)
    {
        return new SafeFloat(a.value + b.value);
    }
}
