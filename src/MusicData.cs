/// <summary>
/// The music file (under Resources/Music) of each track, indexed by E.MusicList.
/// </summary>
public class MusicData
{
    public string[] data = new string[5];

    public MusicData()
    {
        data[(int)E.MusicList.Adv1] = "Music/adventure1";
        data[(int)E.MusicList.Adv2] = "Music/adventure2";
        data[(int)E.MusicList.DarkCastle] = "Music/darkCastle";
        data[(int)E.MusicList.Menu] = "Music/menu";
        data[(int)E.MusicList.Minigame] = "Music/minigame";
    }
}
