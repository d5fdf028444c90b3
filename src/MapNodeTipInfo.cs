/// <summary>
/// A tip the squire shows on the map (text, seconds it stays up, the portrait sprite).
/// </summary>
public class MapNodeTipInfo
{
    public string text;
    public float displayTime;
    public string spriteName;

    public MapNodeTipInfo(string _text, float _displayTime, string _spriteName)
    {
        text = _text;
        displayTime = _displayTime;
        spriteName = _spriteName;
    }
}
