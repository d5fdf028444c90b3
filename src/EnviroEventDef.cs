/// <summary>
/// The weighted choice of an environment's event sections; entry 0 stands for "no event".
/// eventSections, eventWeight and eventTypes line up.
/// </summary>
[System.Serializable]
public class EnviroEventDef
{
    public int[] eventSections;
    public int[] eventWeight;
    public EnviroEventType[] eventTypes;
}
