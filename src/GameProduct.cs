/// <summary>
/// A store product as the game shows it: its price in the store's currency.
/// </summary>
public class GameProduct
{
    public string localizedPrice;
}
