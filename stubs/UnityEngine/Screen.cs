// Stand-in for the Unity engine (headless): the screen. Its size and full-screen flag are plain
// values; as in Unity, SetResolution and setting fullScreen take effect when the frame ends, and
// until then fullScreen reads the current mode.
namespace UnityEngine
{
    public static class Screen
    {
        static bool currentFullScreen = true;
        static (int width, int height, bool fullScreen)? pending;

        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;

        public static bool fullScreen
        {
            get => currentFullScreen;
            set => pending = (pending?.width ?? width, pending?.height ?? height, value);
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            pending = (width, height, fullscreen);
        }

        /// <summary>Applies what the frame asked for.</summary>
        internal static void EndFrame()
        {
            if (pending is (int w, int h, bool f)) (width, height, currentFullScreen) = (w, h, f);
            pending = null;
        }

        internal static void ResetState()
        {
            width = 1920;
            height = 1080;
            currentFullScreen = true;
            pending = null;
        }
    }
}
