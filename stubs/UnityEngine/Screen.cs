// Stand-ins for UnityEngine.Screen (a fixed portrait phone screen), Cursor, Handheld (movies are logged, not shown)
// and Gizmos (editor drawing: nothing to draw outside the editor).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public enum FullScreenMovieControlMode
    {
        CancelOnInput = 2
    }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Debug.Log("Handheld.PlayFullScreenMovie " + path);
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
