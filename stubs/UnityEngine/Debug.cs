// Stand-in for the Unity engine (headless): Debug. Everything logged is printed to the console
// and kept in Debug.lines; exceptions (LogException, or thrown by a callback or a coroutine) are
// also kept in Debug.exceptions, so a test can assert none were logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        // Host interface: every line logged, in order ("Error: ...", "Warning: ..." prefixes).
        public static readonly List<string> lines = new List<string>();

        // Host interface: every exception logged.
        public static readonly List<Exception> exceptions = new List<Exception>();

        // Host interface: false stops printing to the console (lines are still kept).
        public static bool echo = true;

        static readonly object gate = new object();

        static void Write(string line, bool error)
        {
            lock (gate)
            {
                lines.Add(line);
                if (!echo) return;
                if (error) Console.Error.WriteLine(line); else Console.WriteLine(line);
            }
        }

        static string Text(object message) => message == null ? "Null" : message.ToString();

        public static void Log(object message) => Write(Text(message), false);

        public static void LogWarning(object message) => Write("Warning: " + Text(message), false);

        public static void LogError(object message) => Write("Error: " + Text(message), true);

        public static void LogException(Exception exception)
        {
            lock (gate) exceptions.Add(exception);
            Write("Exception: " + exception, true);
        }

        internal static void ResetState()
        {
            lock (gate)
            {
                lines.Clear();
                exceptions.Clear();
            }
        }
    }
}
