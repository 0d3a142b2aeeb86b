// Stand-in for the Unity engine (headless): Random, seeded by the host for repeatable runs.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        // Host interface: restarts the generator from a seed.
        public static int seed
        {
            set { rng = new System.Random(value); }
        }

        // For Engine.Reset: an unseeded generator again.
        internal static void ResetState() { rng = new System.Random(); }

        /// <summary>Integer in [min, max): max is excluded; min when max is not above min.</summary>
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            return rng.Next(min, max);
        }
    }
}
