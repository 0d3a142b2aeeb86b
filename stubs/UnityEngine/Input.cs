// Stand-in for the Unity engine (headless): input, set by the host for the next frame. Keys and
// mouse buttons have Down/Up edges computed at the start of each Engine.Frame and cleared at its
// end; PressKey holds a key for exactly one frame (down then), and it is up in the frame after.
// Axes read 0, and there are no joysticks or touches unless the host sets some.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        // Letters the game and Data/Cheats use.
        A, D, H, I, L, M, N, V,
        Escape, UpArrow, DownArrow, LeftShift, RightShift,
        JoystickButton0, JoystickButton1, JoystickButton3, JoystickButton7,
        // Mouse buttons in order: Mouse0 + n is button n.
        Mouse0
    }

    public enum TouchPhase
    {
        Began, Ended
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        // State seen during the current frame.
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        static Touch[] touchesNow = new Touch[0];
        static string[] joystickNames = new string[0];

        // What the host asked for the next frame.
        static readonly HashSet<KeyCode> hostHeld = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static Touch[] pendingTouches = new Touch[0];

        /// <summary>Pixels from the bottom-left of the screen; settable by the host.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool simulateMouseWithTouches { get; set; } = true;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => up.Contains(KeyCode.Mouse0 + button);

        public static float GetAxis(string axisName) => 0f;

        public static string[] GetJoystickNames() => (string[])joystickNames.Clone();

        public static Touch[] touches => (Touch[])touchesNow.Clone();

        public static Touch GetTouch(int index) => touchesNow[index];

        /// <summary>Every key and button reads released for the rest of this frame.</summary>
        public static void ResetInputAxes()
        {
            held.Clear();
            down.Clear();
            up.Clear();
        }

        // ---- Host interface ----

        /// <summary>The key is down (and held) during the next frame, and up in the frame after.</summary>
        public static void PressKey(KeyCode key) => pressed.Add(key);

        /// <summary>Holds or releases a key from the next frame on (down/up edge then).</summary>
        public static void HoldKey(KeyCode key, bool isHeld)
        {
            if (isHeld) hostHeld.Add(key); else hostHeld.Remove(key);
        }

        /// <summary>Holds or releases a mouse button (0 left, 1 right, 2 middle) from the next frame on.</summary>
        public static void SetMouseButton(int button, bool isDown) => HoldKey(KeyCode.Mouse0 + button, isDown);

        /// <summary>The controllers GetJoystickNames reports from now on (none at first).</summary>
        public static void SetJoystickNames(params string[] names) => joystickNames = names ?? new string[0];

        /// <summary>The touches Input.touches returns during the next frame only.</summary>
        public static void SetTouches(params Touch[] next) => pendingTouches = next ?? new Touch[0];

        internal static void BeginFrame()
        {
            var want = new HashSet<KeyCode>(hostHeld);
            want.UnionWith(pressed);
            down.Clear();
            up.Clear();
            foreach (KeyCode k in want) if (!held.Contains(k) || pressed.Contains(k)) down.Add(k);
            foreach (KeyCode k in held) if (!want.Contains(k)) up.Add(k);
            held.Clear();
            held.UnionWith(want);
            pressed.Clear();
            touchesNow = pendingTouches;
            pendingTouches = new Touch[0];
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            touchesNow = new Touch[0];
        }

        internal static void ResetState()
        {
            held.Clear(); down.Clear(); up.Clear();
            hostHeld.Clear(); pressed.Clear();
            touchesNow = new Touch[0];
            pendingTouches = new Touch[0];
            joystickNames = new string[0];
            mousePosition = Vector3.zero;
            simulateMouseWithTouches = true;
        }
    }
}
