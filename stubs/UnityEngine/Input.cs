// Stand-in for the Unity engine (headless): input, set by the host for the next frame. Keys and
// mouse buttons have Down/Up edges computed at the start of each Engine.Frame and cleared at its
// end; PressKey holds a key for exactly one frame (down then), and it is up in the frame after.
// Axes read 0, no joystick is connected, and there are no touches unless the host sets some.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Clear = 12,
        Return = 13,
        Pause = 19,
        Escape = 27,
        Space = 32,
        Exclaim = 33,
        DoubleQuote = 34,
        Hash = 35,
        Dollar = 36,
        Ampersand = 38,
        Quote = 39,
        LeftParen = 40,
        RightParen = 41,
        Asterisk = 42,
        Plus = 43,
        Comma = 44,
        Minus = 45,
        Period = 46,
        Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Colon = 58,
        Semicolon = 59,
        Less = 60,
        Equals = 61,
        Greater = 62,
        Question = 63,
        At = 64,
        LeftBracket = 91,
        Backslash = 92,
        RightBracket = 93,
        Caret = 94,
        Underscore = 95,
        BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266,
        KeypadDivide = 267,
        KeypadMultiply = 268,
        KeypadMinus = 269,
        KeypadPlus = 270,
        KeypadEnter = 271,
        KeypadEquals = 272,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Insert = 277,
        Home = 278,
        End = 279,
        PageUp = 280,
        PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
        Numlock = 300,
        CapsLock = 301,
        ScrollLock = 302,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
        JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
        JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14,
        JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19,
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }

    public struct Touch
    {
        public int fingerId { get; set; }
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

        public static string[] GetJoystickNames() => new string[0];

        public static Touch[] touches => (Touch[])touchesNow.Clone();

        public static int touchCount => touchesNow.Length;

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
            mousePosition = Vector3.zero;
            simulateMouseWithTouches = true;
        }
    }
}
