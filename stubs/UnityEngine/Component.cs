// Stand-in for the Unity engine (headless): Component and Behaviour. A component's name and tag
// are its GameObject's. Enabling or disabling a MonoBehaviour on an active object sends
// OnEnable/OnDisable.
namespace UnityEngine
{
    /// <summary>
    /// `Component` forwards name, tag, transform, component lookups and `SendMessage` to its
    /// GameObject. `Behaviour`'s `enabled` setter calls `Engine.EnabledChanged` only when the value
    /// actually changes.
    /// </summary>
    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject => _gameObject;

        public Transform transform => _gameObject?._transform;

        public string tag => _gameObject.tag;

        internal override string GetName() => _gameObject != null ? _gameObject.name : base.GetName();

        internal override void SetName(string value)
        {
            if (_gameObject != null) _gameObject.name = value;
            else base.SetName(value);
        }

        public T GetComponent<T>() => _gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => _gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => _gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => _gameObject.GetComponentsInChildren<T>();

        public void SendMessage(string methodName) => _gameObject.SendMessage(methodName);
    }

    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                Engine.EnabledChanged(this);
            }
        }

        internal void SetEnabledSilently(bool value) => _enabled = value;
    }
}
