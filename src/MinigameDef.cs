/// <summary>
/// A minigame a Minigame game mode plays (GameModeDef.minigameID); Game.StartGame picks it by name.
/// </summary>
public class MinigameDef
{
    public string name;
    public string desc;

    public MinigameDef(string _name, string _desc)
    {
        name = _name;
        desc = _desc;
    }
}
