/// <summary>
/// A shop entry: the kind of thing sold and its id in that kind's table.
/// </summary>
public class ShopItem
{
    public E.ShopItemTypes type;
    public int id;

    public ShopItem(E.ShopItemTypes _type, int _id)
    {
        type = _type;
        id = _id;
    }
}
