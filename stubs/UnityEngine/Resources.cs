// Stand-in for the Unity engine (headless): Resources and TextAsset. Resources.Load(path) returns,
// in this order: (1) the object the host registered at that path (Engine.RegisterPrefab,
// Engine.CreatePrefab, Engine.RegisterResource); (2) when a TextAsset or a plain Object is asked
// for and a file <AppContext.BaseDirectory>/Resources/<path>.<any extension> exists, a TextAsset
// with its text; (3) otherwise a blank placeholder asset of the type asked for (a GameObject for
// the non-generic form) named after the last part of the path. The same path and type give the
// same object until Engine.Reset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>A text file loaded from Resources.</summary>
    public class TextAsset : Object
    {
        readonly string _text;

        public TextAsset() : this("") { }

        public TextAsset(string text) { _text = text ?? ""; }

        public string text => _text;

        public override string ToString() => _text;
    }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        internal static Object Load(string path, Type type)
        {
            Object reg = Engine.FindRegistered(path);
            if (reg != null)
            {
                if (type.IsInstanceOfType(reg)) return reg;
                if (reg is GameObject g && typeof(Component).IsAssignableFrom(type))
                {
                    Component c = g.GetComponent(type);
                    if (c != null) return c;
                }
            }
            if (cache.TryGetValue((path, type), out Object cached) && cached) return cached;
            Object made = null;
            if (type == typeof(Object) || type == typeof(TextAsset)) made = LoadText(path);
            if (made == null) made = Placeholder(path, type);
            if (made != null) cache[(path, type)] = made;
            return made;
        }

        static TextAsset LoadText(string path)
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path.Replace('/', Path.DirectorySeparatorChar));
            string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir))
                if (Path.GetFileNameWithoutExtension(file) == name && Path.GetExtension(file) != ".meta")
                    return new TextAsset(File.ReadAllText(file)) { name = name };
            return null;
        }

        static Object Placeholder(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name, false) { isAsset = true };
                if (type == typeof(Object) || type == typeof(GameObject)) return go;
                return go.AddComponent(type);
            }
            if (type.IsAbstract) return null;
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        internal static void ResetCache() => cache.Clear();
    }
}
