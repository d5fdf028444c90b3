using System.Collections.Generic;

/// <summary>
/// A rune the player holds or wears: attribsApplied[i] gains attribValues[i]. Equal runes stack.
/// </summary>
public class RuneDef
{
    public RuneRarity rarity;
    public int level = 1;
    public int stackAmount = 1;
    public List<E.Attribs> attribsApplied = new List<E.Attribs>();
    public List<float> attribValues = new List<float>();
}
