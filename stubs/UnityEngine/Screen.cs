// Stand-in for the Unity engine (headless): the screen. Its size and full-screen flag are plain
// values the host may set; SetResolution records what the game asked for.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static bool fullScreen { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }

        internal static void ResetState()
        {
            width = 1920;
            height = 1080;
            fullScreen = true;
        }
    }
}
