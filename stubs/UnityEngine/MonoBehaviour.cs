// Stand-in for the Unity engine (headless): MonoBehaviour, coroutines and Invoke. A coroutine runs
// at once up to its first yield, then is resumed by Engine.Frame after Update: `yield return null`
// on the next frame, WaitForSeconds once that much game (scaled) time has passed, a nested
// IEnumerator runs to its end first, `yield return StartCoroutine(...)` waits for that coroutine.
// Coroutines stop when their object is deactivated or destroyed, not when the script is disabled.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Life-cycle state, kept by Engine.
        internal bool awoken;        // Awake was called
        internal bool started;       // Start was called
        internal bool enabledState;  // OnEnable was called and OnDisable not since

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.CoroutinesOf(this)) c.Stop();
        }

        /// <summary>Calls the named method of this script after time seconds of game time.</summary>
        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1f);

        /// <summary>Calls the named method after time seconds, then every repeatRate seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.AddInvoke(this, methodName, time, repeatRate);
    }

    public class YieldInstruction { }

    /// <summary>Waits for the given seconds of game time (scaled by Time.timeScale).</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running coroutine; yield it from another coroutine to wait for its end.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;

        // What the coroutine waits for before its next step.
        internal long resumeFrame;       // not before this frame number
        internal double resumeTime;      // not before this game time
        internal Coroutine waitFor;      // not before this coroutine ends

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal void Stop()
        {
            done = true;
            stack.Clear();
        }
    }
}
