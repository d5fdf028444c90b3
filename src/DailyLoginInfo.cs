/// <summary>
/// The player's daily login record (DailyLoginManager): last rewarded login, streak and reward cycle.
/// </summary>
public class DailyLoginInfo
{
    public string LastLoginTime = string.Empty;
    public int LoginStreak = -1;
    public int LoginCycle;
}
