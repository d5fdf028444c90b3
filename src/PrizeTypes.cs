/// <summary>
/// Kinds of prize a PrizeDef pays; the kind decides how prizeValue is read.
/// </summary>
public enum PrizeTypes
{
    Gold,
    EpicCoins,
    XP,
    Gear,
    Item,
    KeyItem,
    Spell,
    PetOrbs,
    ChallengeTickets,
    SpecialUnlock,
    Pet
}
