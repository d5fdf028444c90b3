/// <summary>
/// What a store item grants: one of four currencies or a permanent.
/// </summary>
public enum StorePurchaseType
{
    Gold,
    EpicCoins,
    PetOrbs,
    Tickets,
    Permanents
}
