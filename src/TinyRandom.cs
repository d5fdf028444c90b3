public static class TinyRandom
{
    /// <summary>
    /// True with a chance of percent out of 100: 100 always, 0 never.
    /// </summary>
    public static bool RollChance100(float percent)
    {
        return Utils.RollChance(percent, 0);
    }
}
