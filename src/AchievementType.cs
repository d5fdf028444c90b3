/// <summary>
/// Each member is the Sloot achievement goal type it stands for.
/// </summary>
public enum AchievementType
{
    DAILY_LOGIN = Sloot.ACHIEVEMENT_TYPE_LOGIN_STREAK
}
