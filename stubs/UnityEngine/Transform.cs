// Stand-in for the Unity engine (headless): Transform and RectTransform. The hierarchy changes at
// once (childCount, GetChild, sibling order). The local rotation is kept as Euler angles normalised
// to [0,360) plus the sign of the real quaternion, so z rotations round-trip exactly:
// Rotate(0,0,90) four times gives eulerAngles.z 90, 180, 270, 0, while rotation.z is the real
// quaternion component (its sign follows the turns made, as a composed quaternion's would).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World, Self
    }

    public class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        internal Vector3 _localPosition;
        internal Vector3 _localEuler;   // normalised to [0,360)
        internal bool _localNeg;        // the real quaternion is -Euler(_localEuler)
        internal Vector3 _localScale = Vector3.one;

        // ---- hierarchy ----

        public Transform parent => _parent;

        public void SetParent(Transform parent) => SetParent(parent, true);

        /// <summary>Moves under parent as its last child; the same parent again changes nothing.</summary>
        public void SetParent(Transform parent, bool worldPositionStays) => Engine.SetParent(this, parent, worldPositionStays);

        internal Transform Root
        {
            get
            {
                Transform t = this;
                while (t._parent != null) t = t._parent;
                return t;
            }
        }

        internal bool IsAncestorOf(Transform t)
        {
            for (; t is not null; t = t._parent) if (ReferenceEquals(t, this)) return true;
            return false;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count)
                throw new UnityException("Transform child out of bounds");
            return children[index];
        }

        /// <summary>A child by name, or a path of names separated by '/'; inactive children too.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform found = null;
                foreach (Transform c in t.children)
                    if (c.name == part) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }

        // The list this transform is ordered in: its parent's children or the scene's roots.
        List<Transform> Siblings => _parent != null ? _parent.children : Engine.RootsOf(this);

        public int GetSiblingIndex() => Siblings.IndexOf(this);

        /// <summary>Removes this transform from its siblings, then inserts it at index.</summary>
        public void SetSiblingIndex(int index)
        {
            List<Transform> s = Siblings;
            if (!s.Remove(this)) return;
            s.Insert(Math.Clamp(index, 0, s.Count), this);
        }

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        // ---- position and scale ----

        public Vector3 localPosition
        {
            get => _localPosition;
            set => _localPosition = value;
        }

        public Vector3 position
        {
            get => _parent == null ? _localPosition : _parent.TransformPointInternal(_localPosition);
            set => _localPosition = _parent == null ? value : _parent.InverseTransformPointInternal(value);
        }

        public Vector3 localScale
        {
            get => _localScale;
            set => _localScale = value;
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = _localScale;
                for (Transform t = _parent; t != null; t = t._parent) s = Vector3.Scale(s, t._localScale);
                return s;
            }
        }

        internal Vector3 TransformPointInternal(Vector3 p)
        {
            Vector3 v = RotateLocal(Vector3.Scale(_localScale, p), false) + _localPosition;
            return _parent == null ? v : _parent.TransformPointInternal(v);
        }

        internal Vector3 InverseTransformPointInternal(Vector3 w)
        {
            Vector3 v = _parent == null ? w : _parent.InverseTransformPointInternal(w);
            v = RotateLocal(v - _localPosition, true);
            return new Vector3(Div(v.x, _localScale.x), Div(v.y, _localScale.y), Div(v.z, _localScale.z));
        }

        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        /// <summary>Moves by translation, along this object's axes (Self) or the world's.</summary>
        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self)
                translation = ChainZOnly() ? RotateZ(translation, eulerAngles.z) : WorldQ() * translation;
            position = position + translation;
        }

        // ---- rotation ----

        static bool ZOnly(Vector3 e) => e.x == 0f && e.y == 0f;

        bool ChainZOnly()
        {
            for (Transform t = this; t != null; t = t._parent)
                if (!ZOnly(t._localEuler)) return false;
            return true;
        }

        static Quaternion Negate(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, -q.w);

        Quaternion LocalQ()
        {
            Quaternion q = Quaternion.RawEuler(_localEuler);
            return (_localNeg ? Negate(q) : q).WithEuler(_localEuler);
        }

        // The real world quaternion; exact for z-only chains.
        Quaternion WorldQ()
        {
            if (ChainZOnly())
            {
                double sum = 0;
                bool neg = false;
                for (Transform t = this; t != null; t = t._parent) { sum += t._localEuler.z; neg ^= t._localNeg; }
                Quaternion q = Quaternion.RawEuler(new Vector3(0f, 0f, (float)sum));
                return neg ? Negate(q) : q;
            }
            return _parent == null ? LocalQ() : _parent.WorldQ() * LocalQ();
        }

        // Keeps euler (normalised) and the sign of q relative to Euler(euler).
        void SetLocal(Quaternion q, Vector3 euler)
        {
            _localEuler = Quaternion.NormalizeEuler(euler);
            _localNeg = Quaternion.Dot(q, Quaternion.RawEuler(_localEuler)) < 0f;
        }

        void SetWorld(Quaternion q, Vector3 euler)
        {
            euler = Quaternion.NormalizeEuler(euler);
            if (_parent == null) { SetLocal(q, euler); return; }
            Quaternion local = Quaternion.Inverse(_parent.WorldQ()) * q;
            if (_parent.ChainZOnly() && ZOnly(euler))
                SetLocal(local, new Vector3(0f, 0f, euler.z - _parent.eulerAngles.z));
            else
                SetLocal(local, local.eulerAngles);
        }

        public Vector3 localEulerAngles
        {
            get => _localEuler;
            set => SetLocal(Quaternion.RawEuler(value), value);
        }

        public Vector3 eulerAngles
        {
            get
            {
                if (!ChainZOnly()) return WorldQ().eulerAngles;
                double sum = 0;
                for (Transform t = this; t != null; t = t._parent) sum += t._localEuler.z;
                return new Vector3(0f, 0f, Quaternion.NormalizeAngle((float)sum));
            }
            set => SetWorld(Quaternion.RawEuler(value), value);
        }

        public Quaternion rotation
        {
            get => WorldQ().WithEuler(eulerAngles);
            set => SetWorld(value, value.eulerAngles);
        }

        /// <summary>Turns by these angles about this object's own axes.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            var d = new Vector3(xAngle, yAngle, zAngle);
            if (ZOnly(_localEuler) && ZOnly(d))
            {
                var raw = new Vector3(0f, 0f, _localEuler.z + zAngle);
                Quaternion q = Quaternion.RawEuler(raw);
                SetLocal(_localNeg ? Negate(q) : q, raw);
            }
            else
            {
                Quaternion q = LocalQ() * Quaternion.RawEuler(d);
                SetLocal(q, q.eulerAngles);
            }
        }

        // Rotates v by the local rotation (or its inverse); exact for quarter turns about z.
        Vector3 RotateLocal(Vector3 v, bool inverse)
        {
            if (ZOnly(_localEuler)) return RotateZ(v, inverse ? -_localEuler.z : _localEuler.z);
            Quaternion q = LocalQ();
            return (inverse ? Quaternion.Inverse(q) : q) * v;
        }

        static Vector3 RotateZ(Vector3 v, float degrees)
        {
            if (degrees == 0f) return v;
            double a = degrees % 360.0;
            if (a < 0) a += 360.0;
            double s, c;
            if (a == 90.0) { s = 1; c = 0; }
            else if (a == 180.0) { s = 0; c = -1; }
            else if (a == 270.0) { s = -1; c = 0; }
            else { double r = a * Math.PI / 180.0; s = Math.Sin(r); c = Math.Cos(r); }
            return new Vector3((float)(c * v.x - s * v.y), (float)(s * v.x + c * v.y), v.z);
        }

        // Copies the local values of another transform (Instantiate).
        internal void CopyLocalFrom(Transform o)
        {
            _localPosition = o._localPosition;
            _localEuler = o._localEuler;
            _localNeg = o._localNeg;
            _localScale = o._localScale;
        }

        // Sets the world values taken from another transform (Instantiate without a parent).
        internal void CopyWorldFrom(Transform o)
        {
            _localScale = o._localScale;
            SetWorld(o.rotation, o.eulerAngles);
            position = o.position;
        }
    }

    /// <summary>The transform of a UI object; rect is its size centred on its pivot.</summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        public Rect rect => new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y);
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
