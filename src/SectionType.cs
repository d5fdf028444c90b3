/// <summary>
/// Names five section kinds, numbered from zero in declared order.
/// </summary>
public enum SectionType
{
    Start,
    Loop,
    Event,
    Boss,
    End
}
