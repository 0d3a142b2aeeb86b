// Stand-in for the Unity engine (headless): UnityEngine.Object, the base of every engine object.
// A destroyed object compares equal to null and is false as a bool. Destroy takes effect at the
// end of the frame (Engine.Frame). Instantiate is in Instantiate.cs.

namespace UnityEngine
{
    public partial class Object
    {
        string _name = "";

        // Set when the object is really destroyed (end of frame, scene load, Engine.Reset).
        internal bool destroyed;
        // Set by Destroy until the end of the frame.
        internal bool pendingDestroy;

        public Object() { }

        public string name
        {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => _name;
        internal virtual void SetName(string value) => _name = value ?? "";

        /// <summary>True for a live object and for an asset, false for null or destroyed.</summary>
        static bool Alive(Object o) => !(o is null) && !o.destroyed;

        public static implicit operator bool(Object o) => Alive(o);

        public static bool operator ==(Object a, Object b)
        {
            bool aa = Alive(a), ba = Alive(b);
            if (!aa || !ba) return aa == ba;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        // Reference equality (a destroyed object also equals null), so lists of objects behave.
        public override bool Equals(object other) => other is null ? !Alive(this) : ReferenceEquals(this, other);

        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>Destroys the object at the end of the frame; null is ignored.</summary>
        public static void Destroy(Object obj) => Engine.QueueDestroy(obj, 0f);

        /// <summary>Destroys the object at the end of the first frame t seconds of game time from now.</summary>
        public static void Destroy(Object obj, float t) => Engine.QueueDestroy(obj, t);

        /// <summary>Keeps the object's root across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (!Alive(go)) return;
            go.transform.Root.gameObject.dontDestroyOnLoad = true;
        }

        /// <summary>The first object of type T on an active object in the scene, or null.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (T t in Engine.FindObjects<T>()) return t;
            return null;
        }

        /// <summary>Every object of type T on active objects in the scene, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindObjects<T>().ToArray();

        /// <summary>Every object of type T in the scene, on inactive objects too when includeInactive.</summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object => Engine.FindObjects<T>(includeInactive).ToArray();
    }
}
