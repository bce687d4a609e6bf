// Stand-in for the Unity engine's player loop (not rebuilt): one world per process. It sends the
// scripts' messages by reflection as Unity does (Awake, OnEnable, Start, FixedUpdate, Update,
// LateUpdate, OnDisable, OnDestroy, OnApplicationQuit), runs Invoke and coroutines on scaled time,
// loads scenes by name through builders that the host registers, and prints what a script throws
// while the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Timer { public float due; public Action action; public MonoBehaviour owner; }

        /// <summary>Scene builders by name: each creates what its scene holds.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static TextWriter Out = Console.Out;
        public static bool QuitRequested;
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> Roots = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool building;
        static string pendingScene;
        static AsyncOperation pendingLoad;

        /// <summary>Every object, active or not, roots first, each followed by its children.</summary>
        public static IEnumerable<GameObject> Objects()
        {
            foreach (GameObject root in Roots.ToArray())
                foreach (GameObject go in Tree(root)) yield return go;
        }
        public static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in Tree(child.gameObject)) yield return g;
        }

        internal static MethodInfo Method(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
            return methods[(type, name, args)] = found;
        }

        /// <summary>Sends a message to one script; what it throws is printed, as Unity logs it.</summary>
        public static bool Send(Component c, string name, params object[] args)
        {
            MethodInfo m = Method(c.GetType(), name, args.Length);
            if (m == null) return false;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }
        internal static object Call(Component c, string name)
        {
            MethodInfo m = Method(c.GetType(), name, 0);
            try { return m == null ? null : m.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        static bool Running(MonoBehaviour b) { return b.Alive && b.gameObject.live && b.enabled; }

        /// <summary>Brings an object and its children in step with their activation.</summary>
        internal static void Refresh(GameObject go)
        {
            bool want = !building && go.activeInHierarchy;
            if (want && !go.live)
            {
                go.live = true;
                foreach (Component c in go.Components())
                    if (go.live) Wake(c);
            }
            else if (!want && go.live)
            {
                go.live = false;
                foreach (Component c in go.Components())
                    if (c is MonoBehaviour b)
                    {
                        Send(b, "OnDisable");
                        coroutines.RemoveAll(r => r.owner == b);
                    }
            }
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }
        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (Running(b)) Send(b, "OnEnable");
        }

        /// <summary>
        /// Unity defers Destroy until the end of the current frame. Here it acts at once: the
        /// object is deactivated, its awoken scripts get OnDestroy, and it is detached from its
        /// parent or the roots, so Objects() no longer lists it for the rest of the frame.
        /// </summary>
        internal static void Destroy(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                go.active = false;
                Refresh(go);
                foreach (GameObject g in Tree(go).Reverse())
                {
                    foreach (Component c in g.Components())
                        if (c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
                    g.destroyed = true;
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                else Roots.Remove(go);
            }
            else if (o is Component c)
            {
                // A destroyed script gets only OnDisable here, while Unity would also send it
                // OnDestroy.
                if (c is MonoBehaviour b && c.gameObject.live) Send(b, "OnDisable");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        public static void Later(float seconds, Action action, MonoBehaviour owner = null)
        {
            timers.Add(new Timer { due = Time.time + seconds, action = action, owner = owner });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.live)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
            coroutines.Add(c);
            Step(c);
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            coroutines.RemoveAll(c => c.owner == owner && c.name == name);
        }
        static void Step(Coroutine c)
        {
            c.frame = Time.frameCount;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { coroutines.Remove(c); return; }
            c.wait = c.routine.Current;
            if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
        }
        static bool Ready(Coroutine c)
        {
            if (c.frame == Time.frameCount) return false;
            if (c.wait is WaitForSeconds) return Time.time >= c.until;
            if (c.wait is AsyncOperation op) return op.isDone;
            // Any other yielded value, such as a nested Coroutine or WaitForEndOfFrame, resumes on
            // the next frame. Unity would instead wait for a nested coroutine to finish, or resume
            // at the end of the same frame.
            return true;
        }

        /// <summary>Deep-copies an object and its children; references inside the copy point at the copies.</summary>
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            bool wasBuilding = building;
            building = true;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CopyTree(original, map);
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
            copy.name = original.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, false);
            building = wasBuilding;
            Refresh(copy);
            return copy;
        }
        static GameObject CopyTree(GameObject original, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
                if (!(c is Transform))
                {
                    Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                    n.gameObject = copy;
                    copy.components.Add(n);
                    map[c] = n;
                }
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }
        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            // Arrays of a primitive element type are not copied, so the original and the clone
            // share one array, whereas Unity's Instantiate gives the clone its own.
            if (value is Array array && !array.GetType().GetElementType().IsPrimitive)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            Type type = value.GetType();
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !(value is string) && !(value is Object))
            {
                object copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }

        internal static AsyncOperation LoadScene(string name)
        {
            if (!Scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            pendingScene = name;
            return pendingLoad = new AsyncOperation();
        }

        /// <summary>One frame: a pending scene load, then Start, FixedUpdate, Update, LateUpdate,
        /// due invokes and coroutines.</summary>
        public static void Frame()
        {
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                foreach (GameObject root in Roots.ToArray())
                    if (!root.kept) Destroy(root);
                building = true;
                Scenes[name]();
                building = false;
                foreach (GameObject root in Roots.ToArray()) Refresh(root);
                pendingLoad.progress = 1;
            }
            Time.frameCount++;
            // Unlike Unity, deltaTime is a fixed 0.02 seconds scaled by timeScale, not the
            // measured length of the frame.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = Objects().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(Running).ToList();
            foreach (MonoBehaviour b in scripts)
                if (!b.started && Running(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            // Unity runs FixedUpdate zero or more times per frame on a fixed step. Here it runs
            // exactly once per frame whenever timeScale is above zero.
            if (Time.timeScale > 0)
                foreach (MonoBehaviour b in scripts) if (Running(b)) Send(b, "FixedUpdate");
            foreach (MonoBehaviour b in scripts) if (Running(b)) Send(b, "Update");
            foreach (MonoBehaviour b in scripts) if (Running(b)) Send(b, "LateUpdate");
            foreach (Timer t in timers.Where(t => t.due <= Time.time).ToList())
            {
                timers.Remove(t);
                if (t.owner is null || t.owner.Alive) t.action();
            }
            // Coroutines resume here after LateUpdate and the due invokes. Unity resumes yield
            // null and WaitForSeconds after Update, before LateUpdate.
            foreach (Coroutine c in coroutines.ToList())
                if (coroutines.Contains(c) && Ready(c)) Step(c);
        }

        /// <summary>A fresh world: no objects, timers, scenes or prefs; stand-ins clear their state.</summary>
        public static event Action Resetting;
        public static void Reset()
        {
            foreach (GameObject go in Objects().ToList()) go.destroyed = true;
            Roots.Clear();
            timers.Clear();
            coroutines.Clear();
            Scenes.Clear();
            pendingScene = null;
            QuitRequested = false;
            Time.timeScale = 1;
            Time.time = Time.deltaTime = 0;
            AudioListener.volume = 1;
            Input.acceleration = Vector3.zero;
            PlayerPrefs.DeleteAll();
            Resetting?.Invoke();
        }

        /// <summary>Unity's quit: every script gets OnApplicationQuit.</summary>
        public static void Quit()
        {
            foreach (GameObject go in Objects())
                foreach (Component c in go.Components())
                    if (c is MonoBehaviour b) Send(b, "OnApplicationQuit");
        }
    }
}
