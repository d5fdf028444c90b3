/// <summary>
/// What a shop node sells, its greeting, and whether its stock changes.
/// </summary>
public class MapShopInfo
{
    public ShopItem[] items;
    public string text;
    public bool restocks;

    public MapShopInfo(ShopItem[] _items, string _text, bool _restocks)
    {
        items = _items;
        text = _text;
        restocks = _restocks;
    }
}
