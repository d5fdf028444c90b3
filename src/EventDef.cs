/// <summary>
/// A timed level event (LevelDef.eventTriggers): an enviro event Game.FireEnviroEvent runs, and/or
/// a squire line from DialogData (-1: none).
/// </summary>
public class EventDef
{
    public int id;
    public EnviroEventType enviroEvent;
    public int dialogId;

    public EventDef(int _id, EnviroEventType _enviroEvent, int _dialogId = -1)
    {
        id = _id;
        enviroEvent = _enviroEvent;
        dialogId = _dialogId;
    }
}
