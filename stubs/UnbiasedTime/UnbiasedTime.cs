// Stands in for the UnbiasedTime asset (a clock the player cannot move back): here the system clock.
using System;

public class UnbiasedTime
{
    static UnbiasedTime instance;

    public static UnbiasedTime Instance
    {
        get
        {
            if (instance == null)
                instance = new UnbiasedTime();
            return instance;
        }
    }

    public DateTime Now()
    {
        return DateTime.Now;
    }
}
