/// <summary>
/// Fires EventData event eventId once the level has run for the given seconds.
/// </summary>
public class EventTrigger
{
    public int eventId;
    public int seconds;

    public EventTrigger(int _eventId, int _seconds)
    {
        eventId = _eventId;
        seconds = _seconds;
    }
}
