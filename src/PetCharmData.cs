/// <summary>
/// The pet charms, indexed by id; PetData names two per pet.
/// </summary>
public class PetCharmData
{
    public PetCharmDef[] petCharmData = new PetCharmDef[6];

    public PetCharmData()
    {
        string[] names = new string[] { "Ember Charm", "Blaze Charm", "Chill Charm", "Shroud Charm", "Feather Charm", "Talon Charm" };
        for (int i = 0; i < petCharmData.Length; i++)
        {
            petCharmData[i] = new PetCharmDef();
            petCharmData[i].id = i;
            petCharmData[i].name = names[i];
            petCharmData[i].cost = 10 + (i % 2) * 15;
        }

        // Values follow the order of the pet's attribs, then its action value.
        petCharmData[0].desc = "Faster fire breath.";
        petCharmData[0].values = new float[] { -1f, 0f, 0f, 0f };
        petCharmData[1].desc = "Hotter fire breath.";
        petCharmData[1].values = new float[] { 0f, 0.05f, 0f, 10f };
        petCharmData[2].desc = "Haunts more often.";
        petCharmData[2].values = new float[] { -1f, 0f, 0f, 0f };
        petCharmData[3].desc = "A thicker shroud.";
        petCharmData[3].values = new float[] { 0f, 0.05f, 0f, 0.5f };
        petCharmData[4].desc = "Scouts more often.";
        petCharmData[4].values = new float[] { -2f, 0f, 0f, 0f };
        petCharmData[5].desc = "Sharper eyes.";
        petCharmData[5].values = new float[] { 0f, 1f, 0.05f, 25f };
    }
}
