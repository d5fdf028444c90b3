/// <summary>
/// The special unlocks a prize can grant (PlayerDef.specialUnlocks holds 1 for each one owned).
/// </summary>
public class SpecialUnlockData
{
    public string[] data = new string[] { "Hero's Outfit", "Golden Outfit", "Shadow Outfit" };
}
