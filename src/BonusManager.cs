/// <summary>
/// Game.BonusM. The level-up bonuses it stands for are read from Game.Data.bonuses.
/// </summary>
public class BonusManager
{
}
