/// <summary>
/// How an environment strings its sections: the loop sections by id in loopOrder, and an event
/// tried (eventDef) each time the run passes the next of eventDistances.
/// </summary>
[System.Serializable]
public class EnviroDef
{
    public int[] loopOrder;
    public EnviroEventDef eventDef;
    public float[] eventDistances;
}
