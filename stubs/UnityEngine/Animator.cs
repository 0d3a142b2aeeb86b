// Stand-in for the Unity engine (headless): Animator and legacy Animation. Nothing animates;
// they keep the parameters the game sets and record what it fired, for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorCullingMode
    {
        AlwaysAnimate
    }

    /// <summary>Animator controller asset; a blank placeholder here.</summary>
    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        [System.NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();

        // Host interface: every trigger name passed to SetTrigger, in order.
        [System.NonSerialized] public List<string> firedTriggers = new List<string>();

        public RuntimeAnimatorController runtimeAnimatorController;
        public AnimatorCullingMode cullingMode;

        public void SetBool(string name, bool value) { bools[name] = value; }

        /// <summary>The last value set for the name; false before any SetBool.</summary>
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;

        public void SetTrigger(string name) { firedTriggers.Add(name); }

        // Host interface: how many times a trigger was fired.
        public int GetTriggerCount(string name)
        {
            int n = 0;
            foreach (string t in firedTriggers) if (t == name) n++;
            return n;
        }
    }

    /// <summary>Legacy animation component.</summary>
    public class Animation : Behaviour
    {
        // Host interface: names of the clips passed to Play, in order.
        [System.NonSerialized] public List<string> played = new List<string>();

        public bool Play(string animation)
        {
            played.Add(animation);
            return true;
        }
    }
}
