// Stand-in for the Unity engine (headless): the hardware cursor's state, kept for the host to read.
// Texture2D (the cursor image) is a blank asset from Rendering.cs.
namespace UnityEngine
{
    public enum CursorLockMode
    {
        None, Locked
    }

    public enum CursorMode
    {
        Auto
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; } = CursorLockMode.None;

        // Host interface: the image last passed to SetCursor (null: the system cursor).
        public static Texture2D texture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;

        internal static void ResetState()
        {
            visible = true;
            lockState = CursorLockMode.None;
            texture = null;
        }
    }
}
