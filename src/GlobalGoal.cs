using System;
using System.Globalization;

/// <summary>
/// The party quest: a goal the players reach together (Current of Goal, counted in the measure of
/// its Type) until EndTime (UTC), and the three personal tiers each player's own
/// share is measured against (TierGoals, cumulative). Sent by the game's server.
/// </summary>
public class GlobalGoal
{
    public int Id;
    public GlobalGoalType Type;
    public string Name;
    public string Desc;
    public int Goal;
    public int Current;
    public int[] TierGoals = new int[3];
    public string EndTime;

    /// <summary>
    /// Every goal type is a distance, so the measure is metres, with its leading space.
    /// </summary>
    public string GetTypeMeasure()
    {
        return " m";
    }

    public string GetMiniIcon()
    {
        return "icon_goal_" + Type.ToString().ToLower();
    }

    public double SecsLeftOnGlobal()
    {
        DateTime end = DateTime.Parse(EndTime, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
        return (end - Game.Server.GetServerTimeUTC()).TotalSeconds;
    }

    public string TimeLeftString()
    {
        return Game.TimeLeftString(TimeSpan.FromSeconds(Math.Max(0, SecsLeftOnGlobal())));
    }
}
