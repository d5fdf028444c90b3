/// <summary>
/// The kinds of party quest. GlobalGoal.GetMiniIcon builds an icon name from each one, lower-cased.
/// </summary>
public enum GlobalGoalType
{
    DISTALL,
    DISTCLASSIC,
    DISTHERO,
    DISTDAILYD
}
