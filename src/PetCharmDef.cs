/// <summary>
/// A charm for a pet: while on (status 1) it adds values[i] to the pet's i-th attribute or value.
/// </summary>
public class PetCharmDef
{
    public int id;
    public float[] values;

    public int GetStatus()
    {
        return Game.PetM.GetPetCharmStatus(id);
    }
}
