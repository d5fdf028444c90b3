using System;

/// <summary>
/// A boost that lasts until endTime (UTC, round-trip format). The display fields come from the
/// buff's definition (TimedBuffManager) and are not saved.
/// </summary>
public class TimedBuff
{
    /// <summary>
    /// The definition values TimedBuffManager.GetDefString gives.
    /// </summary>
    public enum DefValues
    {
        name,
        desc,
        icon,
        hours
    }

    public TimedBuffTypes type;
    public string endTime;

    [NonSerialized]
    public string name;
    [NonSerialized]
    public string desc;
    [NonSerialized]
    public string icon;
    [NonSerialized]
    public int hours;
}
