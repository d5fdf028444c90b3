// Stand-in for UnityEngine.Assertions.Assert: the switch the game sets (whether failed assertions throw).
namespace UnityEngine.Assertions
{
    public static class Assert
    {
        public static bool raiseExceptions = true;
    }
}
