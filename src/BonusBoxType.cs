/// <summary>
/// Bonus box kinds; a Mega box's reward popups are titled "Mega Bonus Box!" instead of "Bonus
/// Box!".
/// </summary>
public enum BonusBoxType
{
    Mini,
    Mega
}
