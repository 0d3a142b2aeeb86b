// Stand-in for the Unity engine (headless): platform sign-in and achievements, answering as a
// signed-out player. Callbacks run at once.
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser { get; } = new LocalUser();

        /// <summary>Always fails: nobody is signed in.</summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            callback?.Invoke(false);
        }

        public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
        {
            callback?.Invoke(new IAchievementDescription[0]);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback?.Invoke(new IAchievement[0]);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        string userName { get; }
        string id { get; }
        bool underage { get; }
    }

    public interface IAchievementDescription
    {
        string id { get; }
        string title { get; }
        string unachievedDescription { get; }
    }

    public interface IAchievement { }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    /// <summary>The signed-out local player: authentication always fails.</summary>
    public class LocalUser : ILocalUser
    {
        public void Authenticate(Action<bool> callback) { callback?.Invoke(false); }
        public string userName => "";
        public string id => "0";
        public bool underage => false;
    }
}
