/// <summary>
/// The pets, indexed by id. Each reaches level 5 (four upgrades).
/// </summary>
public class PetData
{
    /// <summary>
    /// Each pet's id equals its slot, and Pet.PlayAnimAndDoEffect picks the action by id: 0 dragon
    /// fire, 1 ghost slow, any other falcon gold.
    /// </summary>
    public PetDef[] petData = new PetDef[3];

    public PetData()
    {
        petData[0] = new PetDef();
        petData[0].id = 0;
        petData[0].prefab = "Pet_Dragon";
        // costType 1 prices the dragon at 50 Epic coins, while the ghost's 0 prices it in gold.
        petData[0].costType = 1;
        petData[0].cost = 50;
        // Four upgrades give levels 1 to 5, so each values array has five entries, one per level;
        // xpLevels covers levels 1 to 4, since level 5 needs no XP.
        petData[0].upgradeCost = new int[] { 10, 20, 40, 80 };
        petData[0].xpLevels = new int[] { 100, 250, 500, 1000 };
        petData[0].attribs = new E.Attribs[] { E.Attribs.PetActionRate, E.Attribs.FireDamage };
        // Seconds between actions: 12 at level 1 down to 8 at level 5, or 7 with charm 0 on.
        petData[0].values0 = new float[] { 12f, 11f, 10f, 9f, 8f };
        petData[0].values1 = new float[] { 0.02f, 0.04f, 0.06f, 0.08f, 0.1f };
        petData[0].values3 = new float[] { 20f, 30f, 40f, 50f, 60f };
        petData[0].charmIds = new int[] { 0, 1 };

        petData[1] = new PetDef();
        petData[1].id = 1;
        petData[1].prefab = "Pet_Ghost";
        petData[1].costType = 0;
        petData[1].cost = 5000;
        petData[1].upgradeCost = new int[] { 10, 20, 40, 80 };
        petData[1].xpLevels = new int[] { 100, 250, 500, 1000 };
        petData[1].attribs = new E.Attribs[] { E.Attribs.PetActionRate, E.Attribs.Defense };
        petData[1].values0 = new float[] { 15f, 14f, 13f, 12f, 10f };
        petData[1].values1 = new float[] { 0.02f, 0.04f, 0.06f, 0.08f, 0.1f };
        // Added to kGhostRange 4, so a level 1 ghost slows enemies within 6 units.
        petData[1].values3 = new float[] { 2f, 2.5f, 3f, 3.5f, 4f };
        petData[1].charmIds = new int[] { 2, 3 };

        petData[2] = new PetDef();
        petData[2].id = 2;
        petData[2].prefab = "Pet_Falcon";
        petData[2].costType = 1;
        petData[2].cost = 75;
        petData[2].upgradeCost = new int[] { 10, 20, 40, 80 };
        petData[2].xpLevels = new int[] { 100, 250, 500, 1000 };
        petData[2].attribs = new E.Attribs[] { E.Attribs.PetActionRate, E.Attribs.Luck, E.Attribs.PetXP };
        petData[2].values0 = new float[] { 20f, 18f, 16f, 14f, 12f };
        petData[2].values1 = new float[] { 1f, 2f, 3f, 4f, 5f };
        petData[2].values2 = new float[] { 0.05f, 0.1f, 0.15f, 0.2f, 0.25f };
        // Gold each action gives, which Pet casts to int.
        petData[2].values3 = new float[] { 50f, 75f, 100f, 125f, 150f };
        petData[2].charmIds = new int[] { 4, 5 };
    }
}
