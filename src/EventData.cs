/// <summary>
/// The timed level events, indexed by the ids LevelData's event triggers name.
/// </summary>
public class EventData
{
    public EventDef[] eventData = new EventDef[25];

    public EventData()
    {
        for (int i = 0; i < eventData.Length; i++)
            eventData[i] = new EventDef();
        eventData[0].dialogId = 0;
        eventData[1].dialogId = 1;
        eventData[9].dialogId = 2;
        eventData[12].dialogId = 3;
        eventData[22].dialogId = 4;
    }
}
