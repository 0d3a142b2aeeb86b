// Stand-in for the Unity engine (headless): the engine loop and life cycle, and the host
// interface (not Unity API) through which the host program and the tests drive it.
//
// Life cycle, as Unity: a MonoBehaviour gets Awake, then OnEnable (if enabled), when it is added
// to an active object (AddComponent, Instantiate) or when its object first becomes active in the
// hierarchy; Start once, at the start of the frame before its first Update (objects made during a
// frame start in the next one); Update, coroutines, Invoke timers, FixedUpdate and LateUpdate
// each frame while enabled on an active object; OnDisable and OnDestroy when destroyed. Messages
// are found by name whatever their access; "Reset" is never sent. An exception thrown by a
// callback or a coroutine is logged through Debug.LogException and the frame goes on. Objects
// marked by Destroy get no more Start, Update, coroutine steps or Invoke calls, and are destroyed
// at the end of the frame.
//
// Prefabs: an asset is a GameObject hierarchy outside the scene: it has no life cycle, is not
// found by Find*/FindObjectOfType and survives scene loads. RegisterPrefab(path, root) turns a
// hierarchy into an asset that Resources.Load(path) returns; CreatePrefab(path, name) makes an
// empty asset root, and any object parented under an asset becomes an asset too, so children and
// components added to it never wake. Instantiate of an asset makes live scene objects that wake
// normally.
//
// Building a scene: Build(...) holds waking: objects made inside get their Awake/OnEnable only
// when it returns, all together in creation order, as the objects of a loaded scene do (so the
// host can fill inspector fields after AddComponent). sceneLoaded handlers run inside such a hold.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> live = new List<GameObject>();        // scene objects, creation order
        static readonly List<Transform> roots = new List<Transform>();         // scene root order
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>(); // scene scripts, creation order
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
        static readonly List<GameObject> wakeQueue = new List<GameObject>();
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static int wakeHold;
        static bool inFrame;
        static long frame;
        static string pendingScene;

        internal static double time;   // game time, in seconds

        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float rate;
            public bool cancelled;
        }

        // ======================= Host interface =======================

        /// <summary>
        /// Fresh engine state: every object (DontDestroyOnLoad ones and assets too) is destroyed
        /// without game callbacks; registered resources, time, input, Debug lines, scene name,
        /// Application/Screen/Cursor values, a pending scene load and sceneLoaded handlers are cleared.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in live) MarkDestroyed(go);
            foreach (Object o in registered.Values)
                if (o is GameObject g) MarkSubtreeDestroyed(g); else if (o is not null) o.destroyed = true;
            live.Clear();
            roots.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            wakeQueue.Clear();
            registered.Clear();
            wakeHold = 0;
            inFrame = false;
            frame = 0;
            time = 0;
            pendingScene = null;
            Resources.ResetCache();
            Time.ResetState();
            Input.ResetState();
            Debug.ResetState();
            Application.ResetState();
            Screen.ResetState();
            Cursor.ResetState();
            SceneManager.ResetState();
            Random.ResetState();
            EventSystems.EventSystem.ResetState();
        }

        /// <summary>
        /// One frame: a scene load queued before it; pending Start calls; Update; coroutines and
        /// Invoke timers; FixedUpdate; trigger contacts; LateUpdate; end-of-frame destroys; a scene load queued
        /// during the frame; then Time.time advances by deltaTime * timeScale, screen changes apply and
        /// one-frame input (key and button down/up) is cleared.
        /// </summary>
        public static void Frame(float deltaTime = 1f / 60f)
        {
            if (inFrame) throw new InvalidOperationException("Engine.Frame called from inside a frame");
            inFrame = true;
            frame++;
            float dt = deltaTime * Time.timeScale;
            Time.SetDelta(dt);
            Input.BeginFrame();
            try
            {
                LoadPendingScene();
                StartPhase();
                MessagePhase("Update");
                CoroutinePhase();
                InvokePhase();
                MessagePhase("FixedUpdate");
                Physics2D.Step();
                MessagePhase("LateUpdate");
                DestroyPhase();
                LoadPendingScene();
            }
            finally
            {
                time += dt;
                Screen.EndFrame();
                Input.EndFrame();
                inFrame = false;
            }
        }

        public static void RunFrames(int count, float deltaTime = 1f / 60f)
        {
            for (int i = 0; i < count; i++) Frame(deltaTime);
        }

        /// <summary>Runs frames of deltaTime until seconds have passed (rounded up to whole frames).</summary>
        public static void RunSeconds(float seconds, float deltaTime = 1f / 60f)
        {
            int n = (int)Math.Ceiling(seconds / deltaTime - 1e-4);
            RunFrames(Math.Max(n, 0), deltaTime);
        }

        /// <summary>Turns root (and its hierarchy) into an asset that Resources.Load(path) returns.</summary>
        public static void RegisterPrefab(string path, GameObject root)
        {
            if (root._transform._parent != null)
            {
                root._transform._parent.children.Remove(root._transform);
                root._transform._parent = null;
            }
            MakeAsset(root);
            registered[path] = root;
        }

        /// <summary>A new, empty asset root registered at path; build the prefab under it.</summary>
        public static GameObject CreatePrefab(string path, string name)
        {
            var go = new GameObject(name, false);
            go.isAsset = true;
            registered[path] = go;
            return go;
        }

        /// <summary>Any object (a Sprite, an AudioClip, a TextAsset...) that Resources.Load(path) returns.</summary>
        public static void RegisterResource(string path, Object asset)
        {
            if (asset is GameObject go) { RegisterPrefab(path, go); return; }
            registered[path] = asset;
        }

        /// <summary>Runs build with waking held: objects made inside wake together when it returns.</summary>
        public static void Build(Action build)
        {
            wakeHold++;
            try { build(); }
            finally { ReleaseWake(); }
        }

        /// <summary>Sends a message (OnApplicationQuit, OnApplicationFocus...) to every script on active objects.</summary>
        public static void SendMessageToAll(string message, object arg = null)
        {
            foreach (GameObject go in live.ToArray())
                if (!go.destroyed && go.activeInHierarchy) SendMessage(go, message, arg);
        }

        /// <summary>A mouse click on the object: OnMouseDown, then OnMouseUp, to its scripts.</summary>
        public static void Click(GameObject go)
        {
            if (go is null || go.destroyed || go.isAsset || !go.activeInHierarchy) return;
            SendMessage(go, "OnMouseDown", null);
            if (!go.destroyed && go.activeInHierarchy) SendMessage(go, "OnMouseUp", null);
        }

        // ======================= registry =======================

        internal static void RegisterNew(GameObject go)
        {
            live.Add(go);
            roots.Add(go._transform);
        }

        internal static GameObject[] LiveObjects() => live.ToArray();

        internal static List<Transform> RootsOf(Transform t)
        {
            if (!t._gameObject.isAsset && !t._gameObject.destroyed && roots.Contains(t)) return roots;
            return new List<Transform> { t };
        }

        internal static Object FindRegistered(string path) =>
            registered.TryGetValue(path, out Object o) && o ? o : null;

        internal static List<T> FindObjects<T>(bool includeInactive = false) where T : Object
        {
            var list = new List<T>();
            foreach (GameObject go in live.ToArray())
            {
                if (go.destroyed || (!includeInactive && !go.activeInHierarchy)) continue;
                if (go is T tg) list.Add(tg);
                foreach (Component c in go.components)
                    if (!c.destroyed && c is T t) list.Add(t);
            }
            return list;
        }

        static void Subtree(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform c in go._transform.children) Subtree(c._gameObject, into);
        }

        internal static void MakeAsset(GameObject root)
        {
            var all = new List<GameObject>();
            Subtree(root, all);
            foreach (GameObject g in all)
            {
                if (g.isAsset) continue;
                g.isAsset = true;
                live.Remove(g);
                roots.Remove(g._transform);
                foreach (Component c in g.components)
                    if (c is MonoBehaviour mb) Forget(mb);
            }
        }

        // Drops a script from the loop, its coroutines and invokes.
        static void Forget(MonoBehaviour mb)
        {
            behaviours.Remove(mb);
            foreach (Coroutine co in coroutines) if (ReferenceEquals(co.owner, mb)) co.Stop();
            foreach (InvokeEntry e in invokes) if (ReferenceEquals(e.owner, mb)) e.cancelled = true;
        }

        // Puts a fresh clone (root and all its objects, in creation order) into the scene, places
        // it, and wakes it.
        internal static void AdoptClone(GameObject root, List<GameObject> all, Transform srcRoot)
        {
            foreach (GameObject g in all)
            {
                live.Add(g);
                foreach (Component c in g.components)
                    if (c is MonoBehaviour mb) behaviours.Add(mb);
            }
            Transform t = root._transform;
            roots.Add(t);
            t.CopyWorldFrom(srcRoot);
            HierarchyActiveChanged(root, false);
        }

        internal static void ReplaceWithRectTransform(GameObject go)
        {
            Transform old = go._transform;
            var rt = new RectTransform();
            rt._gameObject = go;
            rt.CopyLocalFrom(old);
            rt._parent = old._parent;
            foreach (Transform c in old.children) { c._parent = rt; rt.children.Add(c); }
            old.children.Clear();
            List<Transform> siblings = old._parent != null ? old._parent.children : roots;
            int i = siblings.IndexOf(old);
            if (i >= 0) siblings[i] = rt;
            go.components[0] = rt;
            go._transform = rt;
            old.destroyed = true;
        }

        // ======================= hierarchy and activity =======================

        internal static void SetParent(Transform t, Transform p, bool worldPositionStays)
        {
            if (t.destroyed) return;
            if (p is not null && p.destroyed) p = null;
            if (ReferenceEquals(p, t._parent)) return;
            GameObject go = t._gameObject;
            if (p != null && t.IsAncestorOf(p))
            {
                Debug.LogError("Cannot make " + go.name + " a child of its own child " + p.name);
                return;
            }
            if (go.isAsset && (p == null || !p._gameObject.isAsset))
            {
                Debug.LogError("Setting the parent of a transform which resides in a prefab asset is disabled");
                return;
            }
            bool wasActive = go.activeInHierarchy;
            Quaternion wr = t.rotation;
            Vector3 wp = t.position, ws = t.lossyScale;

            if (t._parent != null) t._parent.children.Remove(t); else roots.Remove(t);
            t._parent = p;
            if (p != null) p.children.Add(t);
            else if (!go.isAsset && !go.destroyed) roots.Add(t);

            if (worldPositionStays)
            {
                t.rotation = wr;
                t.position = wp;
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                t._localScale = new Vector3(ps.x == 0f ? 0f : ws.x / ps.x, ps.y == 0f ? 0f : ws.y / ps.y, ps.z == 0f ? 0f : ws.z / ps.z);
            }

            if (p != null && p._gameObject.isAsset && !go.isAsset) MakeAsset(go);
            else HierarchyActiveChanged(go, wasActive);
        }

        internal static void HierarchyActiveChanged(GameObject go, bool wasActive)
        {
            if (go.isAsset || go.destroyed) return;
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            if (!now) Deactivate(go);
            else if (wakeHold > 0) wakeQueue.Add(go);
            else Activate(go);
        }

        internal static void ComponentAdded(Component c)
        {
            GameObject go = c._gameObject;
            if (go.isAsset || !(c is MonoBehaviour mb)) return;
            behaviours.Add(mb);
            if (!go.activeInHierarchy) return;
            if (wakeHold > 0) wakeQueue.Add(go);
            else Wake(mb);
        }

        static void ReleaseWake()
        {
            if (--wakeHold > 0) return;
            wakeHold = 0;
            while (wakeQueue.Count > 0)
            {
                GameObject[] batch = wakeQueue.ToArray();
                wakeQueue.Clear();
                foreach (GameObject go in batch)
                    if (!go.destroyed && !go.isAsset && go.activeInHierarchy) Activate(go);
            }
        }

        // Awake (once) and OnEnable (if enabled) for the scripts of an active object and its active children.
        static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (go.destroyed || go.isAsset || !go.activeInHierarchy) return;
                if (c is MonoBehaviour mb && !mb.destroyed) Wake(mb);
            }
            foreach (Transform child in go._transform.children.ToArray())
                if (child._gameObject.activeInHierarchy) Activate(child._gameObject);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.destroyed || !mb._gameObject.activeInHierarchy) return;
            if (mb.enabled) SetEnabledState(mb, true);
        }

        // OnEnable or OnDisable when the script's enabled state changes.
        static void SetEnabledState(MonoBehaviour mb, bool on)
        {
            if (mb.enabledState == on) return;
            mb.enabledState = on;
            Call(mb, on ? "OnEnable" : "OnDisable");
        }

        // OnDisable for the enabled scripts of an object that became inactive, and its children.
        static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    foreach (Coroutine co in coroutines) if (ReferenceEquals(co.owner, mb)) co.Stop();
                    SetEnabledState(mb, false);
                }
            foreach (Transform child in go._transform.children.ToArray())
                if (child._gameObject.activeSelf) Deactivate(child._gameObject);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || mb.destroyed || !mb.awoken) return;
            GameObject go = mb._gameObject;
            if (go == null || go.isAsset || !go.activeInHierarchy) return;
            SetEnabledState(mb, mb.enabled);
        }

        // ======================= frame phases =======================

        static bool Doomed(Component c)
        {
            if (c.destroyed || c.pendingDestroy) return true;
            for (Transform t = c._gameObject._transform; t != null; t = t._parent)
                if (t._gameObject.pendingDestroy) return true;
            return false;
        }

        static void StartPhase()
        {
            for (int pass = 0; pass < 100; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    if (mb.started || !mb.awoken || !mb.enabledState || Doomed(mb)) continue;
                    mb.started = true;
                    any = true;
                    if (Call(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
                }
                if (!any) break;
            }
        }

        static void MessagePhase(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && mb.enabledState && !Doomed(mb) && FindMethod(mb.GetType(), message, 0) != null)
                    Call(mb, message);
        }

        static void CoroutinePhase()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                MonoBehaviour mb = co.owner;
                if (mb.destroyed || mb._gameObject.isAsset || !mb._gameObject.activeInHierarchy) { co.Stop(); continue; }
                if (Doomed(mb) || frame < co.resumeFrame || time + 1e-6 < co.resumeTime) continue;
                if (co.waitFor != null && !co.waitFor.done) continue;
                Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void InvokePhase()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (!e.owner.destroyed && Doomed(e.owner)) continue;
                for (int n = 0; n < 1000 && !e.cancelled && e.due <= time + 1e-6; n++)
                {
                    if (e.owner.destroyed) { e.cancelled = true; break; }
                    if (e.rate > 0f) e.due += e.rate; else e.cancelled = true;
                    if (FindMethod(e.owner.GetType(), e.method, 0) == null)
                        Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                    else
                        Call(e.owner, e.method);
                }
            }
            invokes.RemoveAll(e => e.cancelled);
        }

        // ======================= destroy and scene load =======================

        internal static void QueueDestroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            GameObject go = obj as GameObject ?? (obj as Component)?._gameObject;
            if (go != null && go.isAsset)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroy the GameObject instead.");
                return;
            }
            if (t <= 0f)
            {
                obj.pendingDestroy = true;
                destroyQueue.Add((obj, double.NegativeInfinity));
            }
            else destroyQueue.Add((obj, time + t));
        }

        static void DestroyPhase()
        {
            for (int pass = 0; pass < 100; pass++)
            {
                var due = new List<Object>();
                for (int i = 0; i < destroyQueue.Count; i++)
                    if (destroyQueue[i].due <= time + 1e-6)
                    {
                        due.Add(destroyQueue[i].obj);
                        destroyQueue.RemoveAt(i--);
                    }
                if (due.Count == 0) break;
                foreach (Object o in due) DestroyNow(o);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Component c) DestroyComponent(c);
            else obj.destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.destroyed) return;
            var all = new List<GameObject>();
            Subtree(go, all);
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb) SetEnabledState(mb, false);
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
            if (go.destroyed) return;
            Transform t = go._transform;
            if (t._parent != null) t._parent.children.Remove(t);
            foreach (GameObject g in all)
            {
                MarkDestroyed(g);
                live.Remove(g);
                roots.Remove(g._transform);
                foreach (Component c in g.components)
                    if (c is MonoBehaviour mb) Forget(mb);
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                SetEnabledState(mb, false);
                if (mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
                Forget(mb);
            }
            c.destroyed = true;
            c._gameObject?.components.Remove(c);
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
        }

        static void MarkSubtreeDestroyed(GameObject g)
        {
            var all = new List<GameObject>();
            Subtree(g, all);
            foreach (GameObject x in all) MarkDestroyed(x);
        }

        internal static void QueueSceneLoad(string sceneName) => pendingScene = sceneName;

        static void LoadPendingScene()
        {
            for (int n = 0; n < 10 && pendingScene != null; n++)
            {
                string sceneName = pendingScene;
                pendingScene = null;
                foreach (Transform root in roots.ToArray())
                    if (!root._gameObject.dontDestroyOnLoad) DestroyGameObject(root._gameObject);
                destroyQueue.RemoveAll(d => d.obj.destroyed);
                SceneManager.SetActiveScene(sceneName);
                Build(() => SceneManager.RaiseSceneLoaded());
                DestroyPhase();
            }
        }

        // ======================= coroutines and invokes =======================

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            if (mb.destroyed || mb._gameObject.isAsset || !mb._gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(mb, routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static List<Coroutine> CoroutinesOf(MonoBehaviour mb) => coroutines.FindAll(c => ReferenceEquals(c.owner, mb) && !c.done);

        // Runs a coroutine up to its next yield.
        static void Step(Coroutine co)
        {
            co.waitFor = null;
            co.resumeTime = 0;
            for (int guard = 0; guard < 100000; guard++)
            {
                if (co.done) return;
                if (co.stack.Count == 0) { co.done = true; return; }
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.Stop();
                    return;
                }
                if (co.done) return;
                if (!moved) { co.stack.Pop(); continue; }
                object y = top.Current;
                co.resumeFrame = frame + 1;
                switch (y)
                {
                    case WaitForSeconds w: co.resumeTime = time + w.seconds; return;
                    case Coroutine c: co.waitFor = c; return;
                    case IEnumerator nested: co.stack.Push(nested); continue;
                    default: return;   // null and anything else: the next frame
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float t, float rate)
        {
            if (mb.destroyed || mb._gameObject.isAsset) return;
            invokes.Add(new InvokeEntry { owner = mb, method = method, due = time + t, rate = rate });
        }

        // ======================= messages =======================

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // The most derived method of that name and parameter count on the script's class hierarchy.
        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            var key = (type, name, paramCount);
            if (methods.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == paramCount && !mi.IsGenericMethodDefinition) { m = mi; break; }
            return methods[key] = m;
        }

        // Calls a message with no arguments; logs what it throws. Returns what it returned.
        static object Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            return m == null ? null : Invoke(mb, m, null);
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                Debug.LogException(e.InnerException);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        // Calls the method on every script of the object; true if one had it.
        internal static bool SendMessage(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                MethodInfo one = FindMethod(mb.GetType(), name, 1);
                MethodInfo none = FindMethod(mb.GetType(), name, 0);
                if (one != null && (value != null || none == null))
                {
                    Type pt = one.GetParameters()[0].ParameterType;
                    object arg = value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null);
                    if (arg != null && !pt.IsInstanceOfType(arg))
                    {
                        if (none == null) continue;
                        Invoke(mb, none, null);
                    }
                    else Invoke(mb, one, new[] { arg });
                    received = true;
                }
                else if (none != null)
                {
                    Invoke(mb, none, null);
                    received = true;
                }
            }
            return received;
        }
    }
}
