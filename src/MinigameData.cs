/// <summary>
/// Holds the minigames by id; only the target range exists.
/// </summary>
public class MinigameData
{
    public MinigameDef[] data = new MinigameDef[1];

    public MinigameData()
    {
        data[0] = new MinigameDef("TargetRange", "Hit the targets to earn points and win prizes!");
    }
}
