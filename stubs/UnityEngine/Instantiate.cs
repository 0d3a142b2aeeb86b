// Stand-in for the Unity engine (headless): Object.Instantiate. Cloning a GameObject (or one of
// its components) clones its whole hierarchy: names, tags, active flags, local transforms and
// every component with its field values. References that point inside the original (to its
// objects or components, also inside arrays, List<T> and serializable classes) are pointed at the
// clone's own objects; other references are kept.
// Fields copied: for types of this assembly, all instance fields but the [NonSerialized] ones
// (run-time state: event listeners, animator parameters, what was played), which keep their
// initializer values; for game types, public and [SerializeField] fields of types Unity
// serializes (others keep their initializer values). Lists, arrays and serializable classes are
// copied, so clone and original never share one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public partial class Object
    {
        public static Object Instantiate(Object original) => Cloner.Clone(original);

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original);
    }

    internal static class Cloner
    {
        static readonly Assembly engineAssembly = typeof(Object).Assembly;

        // Declared fields of these are the engine's own bookkeeping, handled by hand.
        static readonly HashSet<Type> coreTypes = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour),
            typeof(Transform), typeof(RectTransform), typeof(GameObject),
        };

        internal static Object Clone(Object original)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject srcRoot = original as GameObject ?? (original as Component)?._gameObject;
            if (srcRoot == null)
            {
                var copy = (Object)CreateLike(original.GetType());
                map[original] = copy;
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var pairs = new List<(Component src, Component dst)>();
            var all = new List<GameObject>();
            GameObject root = Mirror(srcRoot, map, pairs, all);
            root.name = srcRoot.name + "(Clone)";
            foreach (var (src, dst) in pairs) CopyFields(src, dst, map);
            Engine.AdoptClone(root, all, srcRoot._transform);
            return (Object)map[original];
        }

        // A copy of the object tree with fresh components, not yet in the scene.
        static GameObject Mirror(GameObject src, Dictionary<object, object> map, List<(Component, Component)> pairs, List<GameObject> all)
        {
            var dst = new GameObject(src.name, false, src._transform is RectTransform);
            all.Add(dst);
            dst.tag = src.tag;
            dst.SetActiveSilently(src.activeSelf);
            map[src] = dst;
            map[src._transform] = dst._transform;
            dst._transform.CopyLocalFrom(src._transform);
            if (src._transform is RectTransform srt) ((RectTransform)dst._transform).sizeDelta = srt.sizeDelta;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)CreateLike(c.GetType());
                copy._gameObject = dst;
                dst.components.Add(copy);
                if (c is Behaviour b) ((Behaviour)copy).SetEnabledSilently(b.enabled);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (Transform child in src._transform.children)
            {
                GameObject dc = Mirror(child._gameObject, map, pairs, all);
                dc._transform._parent = dst._transform;
                dst._transform.children.Add(dc._transform);
            }
            return dst;
        }

        // A new instance through the parameterless constructor (field initializers run), or a
        // blank one when the type has none.
        internal static object CreateLike(Type t)
        {
            if (t.IsValueType) return Activator.CreateInstance(t);
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(t);
        }

        static bool IsEngineType(Type t) => t.Assembly == engineAssembly;

        static bool IsFramework(Type t)
        {
            string ns = t.Namespace ?? "";
            return t.Assembly == typeof(object).Assembly || ns == "System" || ns.StartsWith("System.") || ns.StartsWith("Microsoft.");
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        // Would Unity serialize a game field of this type?
        static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableElement(t.GetElementType());
            if (IsList(t)) return IsSerializableElement(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericTypeDefinition) return false;
            if (IsEngineType(t)) return true;
            return !IsFramework(t) && t.IsDefined(typeof(SerializableAttribute), false);
        }

        static bool IsSerializableElement(Type t) => !t.IsArray && !IsList(t) && IsSerializable(t);

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        static FieldInfo[] FieldsToCopy(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] cached)) return cached;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && !coreTypes.Contains(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsEngineType(t)) { if (!f.IsNotSerialized) list.Add(f); continue; }
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && !f.IsInitOnly;
                    if (serialized && IsSerializable(f.FieldType)) list.Add(f);
                }
            return fieldCache[type] = list.ToArray();
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in FieldsToCopy(src.GetType()))
                f.SetValue(dst, CloneValue(f.GetValue(src), map));
        }

        static object CloneValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object r) ? r : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return v;
            if (t.IsValueType)
            {
                if (IsEngineType(t) || IsFramework(t)) return v;
                object copy = Activator.CreateInstance(t);
                CopyFields(v, copy, map);
                return copy;
            }
            if (map.TryGetValue(v, out object done)) return done;
            if (t.IsArray)
            {
                var a = (Array)v;
                if (a.Rank != 1) return v;
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++) na.SetValue(CloneValue(a.GetValue(i), map), i);
                return na;
            }
            if (IsList(t))
            {
                var nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (object item in (IList)v) nl.Add(CloneValue(item, map));
                return nl;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                var nd = (IDictionary)Activator.CreateInstance(t);
                map[v] = nd;
                foreach (DictionaryEntry e in (IDictionary)v) nd[CloneValue(e.Key, map)] = CloneValue(e.Value, map);
                return nd;
            }
            if (IsEngineType(t) || (!IsFramework(t) && t.IsDefined(typeof(SerializableAttribute), false)))
            {
                object copy = CreateLike(t);
                map[v] = copy;
                CopyFields(v, copy, map);
                return copy;
            }
            return v;
        }
    }
}
