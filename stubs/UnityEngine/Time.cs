// Stand-in for the Unity engine (headless): game time, advanced by Engine.Frame. deltaTime is the
// frame's time scaled by timeScale; time is the scaled time at the start of the current frame.
namespace UnityEngine
{
    public static class Time
    {
        static float _timeScale = 1f;

        public static float time => (float)Engine.time;

        public static float deltaTime { get; private set; } = 1f / 60f;

        /// <summary>0 pauses game time (and WaitForSeconds); negative values count as 0.</summary>
        public static float timeScale
        {
            get => _timeScale;
            set => _timeScale = value < 0f ? 0f : value;
        }

        internal static void SetDelta(float scaled) => deltaTime = scaled;

        internal static void ResetState()
        {
            _timeScale = 1f;
            deltaTime = 1f / 60f;
        }
    }
}
