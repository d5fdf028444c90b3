/// <summary>
/// Any lets RuneManager pick the rarity itself.
/// </summary>
public enum RuneRarity
{
    Any,
    Common,
    Epic
}
