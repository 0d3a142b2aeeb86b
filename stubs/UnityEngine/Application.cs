// Stand-in for the Unity engine (headless): Application. Paths, platform and version are plain
// values the host may set (a test points persistentDataPath at its own temporary folder);
// OpenURL and Quit only record the request.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsPlayer, tvOS
    }

    public static class Application
    {
        static string DefaultDataPath => Path.Combine(AppContext.BaseDirectory, "Data");
        static string DefaultPersistentPath => Path.Combine(Path.GetTempPath(), "unity-standin", "persistent");

        static string _persistentDataPath = DefaultPersistentPath;

        /// <summary>Made on first use if it does not exist, as on a device.</summary>
        public static string persistentDataPath
        {
            get
            {
                try { Directory.CreateDirectory(_persistentDataPath); } catch (Exception) { }
                return _persistentDataPath;
            }
            set => _persistentDataPath = value;
        }

        public static string dataPath { get; set; } = DefaultDataPath;
        public static string streamingAssetsPath { get; set; } = Path.Combine(DefaultDataPath, "StreamingAssets");
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
        public static string version { get; set; } = "1.0";

        // Host interface: every URL the game asked to open, in order.
        public static readonly List<string> openedURLs = new List<string>();

        // Host interface: how many times the game called Quit.
        public static int quitCount { get; private set; }

        public static void OpenURL(string url) => openedURLs.Add(url);

        public static void Quit() => quitCount++;

        internal static void ResetState()
        {
            _persistentDataPath = DefaultPersistentPath;
            dataPath = DefaultDataPath;
            streamingAssetsPath = Path.Combine(DefaultDataPath, "StreamingAssets");
            platform = RuntimePlatform.WindowsPlayer;
            version = "1.0";
            openedURLs.Clear();
            quitCount = 0;
        }
    }
}
