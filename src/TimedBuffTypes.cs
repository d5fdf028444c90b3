/// <summary>
/// The eight boosts; PopupBoostIAP casts 0 to 7 to this type.
/// </summary>
public enum TimedBuffTypes
{
    DoubleGold,
    DoubleXP,
    Damage,
    Defense,
    MaxHP,
    MaxMana,
    Luck,
    PetXP
}
