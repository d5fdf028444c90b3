// Stands in for the HeyPlay SDK's session variables: the enum the game names.
public enum HeyPlaySessionVariable
{
    DistanceRunner1,
    DistanceRunner2,
    DistanceRunner3
}
