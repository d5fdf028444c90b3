/// <summary>
/// An int value read through Get(), kept in the save data like a plain field.
/// </summary>
public struct SafeInt
{
    public int value;

    public SafeInt(int value)
    {
        this.value = value;
    }

    public int Get()
    {
        return value;
    }

    public static SafeInt operator +(SafeInt a, int b)
    {
        return new SafeInt(a.value + b);
    }
}
