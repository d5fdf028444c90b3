// Stand-in for UnityEngine.Time: the clock advanced only by StandIn's frames (1/60 s a frame, scaled by timeScale).
namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameSeconds = 1f / 60f;
        internal static double timeD, unscaledTimeD, levelLoadD;

        /// <summary>
        /// Any value is accepted here, whereas Unity's setter refuses values outside 0 to 100 with
        /// an error.
        /// </summary>
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get { return (float)timeD; } }
        public static float timeSinceLevelLoad { get { return (float)(timeD - levelLoadD); } }

        internal static void Advance()
        {
            unscaledDeltaTime = FrameSeconds;
            deltaTime = FrameSeconds * timeScale;
            timeD += deltaTime;
            unscaledTimeD += FrameSeconds;
        }

        internal static void Reset()
        {
            timeD = unscaledTimeD = levelLoadD = 0;
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = 0f;
        }
    }
}
