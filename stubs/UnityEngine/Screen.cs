// Stand-in for UnityEngine's Screen (Unity engine, not available here): a 1080x1920 portrait phone at 400 dpi.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
        public static float dpi => 400f;
        public static Rect safeArea => new Rect(0f, 0f, width, height);
    }
}
