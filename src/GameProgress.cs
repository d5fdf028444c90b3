public class GameProgress
{
    /// <summary>
    /// The currency a game mode earns (GameModeDef.currency).
    /// </summary>
    public enum CurrencyTypes
    {
        Gold,
        Epic,
        Both
    }
}
