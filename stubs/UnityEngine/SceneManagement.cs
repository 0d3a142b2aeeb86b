// Stand-in for the Unity engine (headless): scenes. There are no scene files: LoadScene is queued
// and carried out by Engine.Frame (at the end of the current frame, or at the start of the next
// one when called outside a frame): every scene object not kept with DontDestroyOnLoad is
// destroyed (OnDisable/OnDestroy), the active scene takes the new name, and sceneLoaded is raised;
// the host builds the scene's objects in its handler (see Engine.Build: they wake when it returns).
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        readonly string _name;

        internal Scene(string name) { _name = name; }

        public string name => _name ?? "";
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        static string activeScene = "";

        /// <summary>Raised after a scene load, once the old scene's objects are gone.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene(activeScene);

        public static void LoadScene(string sceneName) => Engine.QueueSceneLoad(sceneName);

        internal static void SetActiveScene(string name) => activeScene = name ?? "";

        internal static void RaiseSceneLoaded()
        {
            Action<Scene, LoadSceneMode> handlers = sceneLoaded;
            if (handlers == null) return;
            foreach (Action<Scene, LoadSceneMode> h in handlers.GetInvocationList())
            {
                try { h(new Scene(activeScene), LoadSceneMode.Single); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        internal static void ResetState()
        {
            activeScene = "";
            sceneLoaded = null;
        }
    }
}
