// Stand-in for the Unity engine (headless): GameObject. Every GameObject has a Transform as its
// first component; AddComponent<RectTransform>() replaces it by a RectTransform. A new GameObject
// is a live, active scene object at the root.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform _transform;
        bool _activeSelf = true;
        string _tag = "Untagged";

        // An asset (registered prefab or placeholder): no life cycle, not in the scene.
        internal bool isAsset;
        internal bool dontDestroyOnLoad;

        public GameObject(string name) : this(name, true) { }

        // register == false: made by Instantiate, which registers the whole clone itself.
        internal GameObject(string name, bool register, bool rectTransform = false)
        {
            this.name = name;
            _transform = rectTransform ? new RectTransform() : new Transform();
            _transform._gameObject = this;
            components.Add(_transform);
            if (register) Engine.RegisterNew(this);
        }

        public Transform transform => _transform;

        public GameObject gameObject => this;

        public string tag
        {
            get => _tag;
            set => _tag = value ?? "Untagged";
        }

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = _transform; t != null; t = t._parent)
                    if (!t._gameObject._activeSelf) return false;
                return true;
            }
        }

        /// <summary>Activating wakes what was never woken (Awake, OnEnable); deactivating sends OnDisable.</summary>
        public void SetActive(bool value)
        {
            if (_activeSelf == value || destroyed) return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            Engine.HierarchyActiveChanged(this, was);
        }

        internal void SetActiveSilently(bool value) => _activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (destroyed) return null;
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(_transform is RectTransform))
                    Engine.ReplaceWithRectTransform(this);
                return _transform;
            }
            // Components the type requires come first, as in the editor.
            foreach (RequireComponent rc in componentType.GetCustomAttributes<RequireComponent>(true))
                if (rc.m_Type0 != null && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            var c = (Component)Cloner.CreateLike(componentType);
            c._gameObject = this;
            components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T t) return t;
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components)
                if (!c.destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        /// <summary>Depth first from this object; inactive objects are skipped.</summary>
        public T GetComponentInChildren<T>()
        {
            var list = new List<T>();
            CollectInChildren(list, true);
            return list.Count > 0 ? list[0] : default;
        }

        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            CollectInChildren(list, false);
            return list.ToArray();
        }

        bool CollectInChildren<T>(List<T> list, bool firstOnly)
        {
            if (!activeInHierarchy) return false;
            foreach (Component c in components)
                if (!c.destroyed && c is T t)
                {
                    list.Add(t);
                    if (firstOnly) return true;
                }
            foreach (Transform child in _transform.children.ToArray())
                if (child._gameObject.CollectInChildren(list, firstOnly) && firstOnly) return true;
            return false;
        }

        /// <summary>The first active scene object with this tag, or null.</summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.LiveObjects())
                if (go._tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>Calls the method on every MonoBehaviour of this object, whatever its access.</summary>
        public void SendMessage(string methodName)
        {
            Engine.SendMessage(this, methodName, null);
        }
    }

}
