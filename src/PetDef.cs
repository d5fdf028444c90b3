/// <summary>
/// A pet. At level L (1 to upgradeCost.Length + 1) it adds values0..values2[L - 1] to attribs[0..2];
/// values3 is a value the pet's action reads. xpLevels[L - 1] is the XP it needs at level L.
/// </summary>
public class PetDef
{
    public int id;
    public string prefab;
    // 1: Epic coins, otherwise gold.
    public int costType;
    public int cost;
    public int[] upgradeCost;
    public int[] xpLevels;
    public E.Attribs[] attribs;
    public float[] values0;
    public float[] values1;
    public float[] values2;
    public float[] values3;
    public int[] charmIds = new int[0];

    public int GetLevel()
    {
        return Game.PetM.GetPetLevel(id);
    }

    public bool GetIsMaxLevel()
    {
        return GetLevel() > upgradeCost.Length;
    }

    /// <summary>
    /// {XP the pet has, XP its level needs (0 when not owned or at max level)}.
    /// </summary>
    public int[] GetXP()
    {
        int level = GetLevel();
        int needed = level > 0 && !GetIsMaxLevel() ? xpLevels[level - 1] : 0;
        return new int[] { Game.PetM.GetPetXP(id), needed };
    }
}
