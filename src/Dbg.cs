/// <summary>
/// Developer switch for the FPS readout and the cheats auto-attack/-block bot. Off unless a test
/// sets it.
/// </summary>
public static class Dbg
{
    public static bool IsDebug = false;
}
