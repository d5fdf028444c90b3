/// <summary>
/// The pet charms, indexed by id; PetData names two per pet.
/// </summary>
public class PetCharmData
{
    public PetCharmDef[] petCharmData = new PetCharmDef[6];

    public PetCharmData()
    {
        for (int i = 0; i < petCharmData.Length; i++)
        {
            petCharmData[i] = new PetCharmDef();
            petCharmData[i].id = i;
        }

        // Values follow the order of the pet's attribs, then its action value.
        petCharmData[0].values = new float[] { -1f, 0f, 0f, 0f };
        petCharmData[1].values = new float[] { 0f, 0.05f, 0f, 10f };
        petCharmData[2].values = new float[] { -1f, 0f, 0f, 0f };
        petCharmData[3].values = new float[] { 0f, 0.05f, 0f, 0.5f };
        petCharmData[4].values = new float[] { -2f, 0f, 0f, 0f };
        petCharmData[5].values = new float[] { 0f, 1f, 0.05f, 25f };
    }
}
