/// <summary>
/// A store product as the game shows it: its id and its price in the store's currency.
/// </summary>
public class GameProduct
{
    public string id;
    public string localizedPrice;
}
