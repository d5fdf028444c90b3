/// <summary>
/// A minigame a Minigame game mode plays (GameModeDef.minigameID); Game.StartGame picks it by name.
/// </summary>
public class MinigameDef
{
    public int id;
    public string name;
    public string desc;

    public MinigameDef(int _id, string _name, string _desc)
    {
        id = _id;
        name = _name;
        desc = _desc;
    }
}
