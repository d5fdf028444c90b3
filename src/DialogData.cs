/// <summary>
/// The squire's lines the level events show, indexed by EventDef.dialogId.
/// </summary>
public class DialogData
{
    public string[] data = new string[5];

    public DialogData()
    {
        data[0] = "Goblins ahead! Tap to attack them before they reach you!";
        data[1] = "Well done! The Goblin King can't be far now.";
        data[2] = "Keep dashing, hero! Every meter counts.";
        data[3] = "The castle guards are waking up. Watch your back!";
        data[4] = "This forest is dark... stay close to the path.";
    }
}
