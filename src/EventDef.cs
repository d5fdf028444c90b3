/// <summary>
/// A timed level event (LevelDef.eventTriggers): a squire line from DialogData (-1: none).
/// </summary>
public class EventDef
{
    public int dialogId = -1;
}
