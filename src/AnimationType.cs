/// <summary>
/// The animation group an enviro section plays (EnviroSection.EnableAnimations).
/// </summary>
public enum AnimationType
{
    In,
    Out
}
