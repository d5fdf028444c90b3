/// <summary>
/// One possible reward of a bonus box: amount of itemType (a use item, or a gold, Epic or orb pack).
/// </summary>
[System.Serializable]
public class RewardDef
{
    public E.LootItemTypes itemType;
    public int amount;
}
