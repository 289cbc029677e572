// Stand-in for the Unity engine's object model (UnityEngine): GameObjects with their components and
// transform hierarchy, Awake/OnEnable/Start/Update, coroutines, Instantiate and SendMessage, and a
// frame step (Engine) through which the host runs the frames and loads the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        /// <summary>
        /// This stub has no == override, so a destroyed object still differs from null; in Unity a
        /// destroyed object compares equal to null.
        /// </summary>
        internal bool destroyed;

        internal Object cloneShallow() { return (Object)MemberwiseClone(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject go = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = go.cloneTree(map);
            foreach (Object o in map.Values)
            {
                if (o is Component c && !(c is Transform)) remap(c, map);
            }
            copy.name = go.name + "(Clone)";
            Engine.activate(copy);
            return (T)map[original];
        }

        // References that point inside the cloned hierarchy point at the copies, as in Unity.
        private static void remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
                    else if (value is UnityEvent e) f.SetValue(c, e.cloneFor(map));
                }
            }
        }

        public static void Destroy(Object obj)
        {
            // Destroying a component here destroys its whole GameObject at once, with no OnDisable
            // or OnDestroy. Unity removes only that component, destroys later in the frame and
            // sends those messages.
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.markDestroyed();
            go.transform.SetParent(null, true);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private readonly Transform _transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            _transform = new RectTransform { gameObject = this };
            components.Add(_transform);
            Engine.roots.Add(this);
        }

        public Transform transform { get { return _transform; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy) Engine.wake(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return transform.GetComponentsInChildren<T>(); }

        /// <summary>
        /// Deactivating sends no OnDisable here, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was) Engine.activate(this);
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToList())
            {
                MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m == null) continue;
                Engine.invoke(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
                received = true;
            }
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
        }

        internal GameObject cloneTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                // Every field, private ones included, is copied by reference, so a list is shared
                // with the original. Unity's Instantiate copies only serialized fields and gives
                // the copy its own lists.
                Component cc = (Component)c.cloneShallow();
                cc.gameObject = copy;
                if (cc is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform.children.ToList())
            {
                GameObject childCopy = child.gameObject.cloneTree(map);
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        internal void markDestroyed()
        {
            destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.markDestroyed();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            collect(transform, includeInactive, found);
            return found.ToArray();
        }

        private static void collect<T>(Transform t, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            found.AddRange(t.gameObject.components.OfType<T>());
            foreach (Transform child in t.children) collect(child, includeInactive, found);
        }

        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform _parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value, true); }
        }

        public Vector3 lossyScale
        {
            get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
        }

        // The world position is the parent's position plus the parent's scale times the local one.
        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
            set
            {
                if (_parent == null) { localPosition = value; return; }
                Vector3 s = _parent.lossyScale, d = value - _parent.position;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 world = position;
            if (_parent != null) _parent.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            _parent = p;
            if (p != null) p.children.Add(this);
            else if (!gameObject.destroyed) Engine.roots.Add(gameObject);
            if (worldPositionStays) position = world;
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin;
        public Vector2 offsetMax;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            Engine.advance(c);
            return c;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal float resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float smoothDeltaTime { get { return deltaTime; } }
        internal static int frameCount;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>The engine's part that the host drives: the frames and the scene loads.</summary>
    public static class Engine
    {
        public const float frameTime = 1f / 60f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static AsyncOperation loading;
        internal static string loadingScene;

        /// <summary>Builds a scene by name; set by the host.</summary>
        public static Action<string> sceneBuilder;

        public static IReadOnlyList<GameObject> rootObjects { get { return roots; } }

        /// <summary>
        /// The new scene is built before this returns; Unity's LoadScene completes in the next
        /// frame.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in roots.ToList()) Object.Destroy(go);
            coroutines.Clear();
            sceneBuilder(name);
        }

        public static void Step()
        {
            Time.frameCount++;
            // Every frame lasts exactly 1/60 s, where Unity measures the real time between frames.
            Time.deltaTime = frameTime;
            Time.time += frameTime;
            foreach (MonoBehaviour b in active<MonoBehaviour>())
            {
                if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; message(b, "Start"); }
            }
            foreach (MonoBehaviour b in active<MonoBehaviour>())
            {
                if (b.gameObject.activeInHierarchy) message(b, "Update");
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (c.frame < Time.frameCount && Time.time >= c.resumeAt - 1e-4f) advance(c);
            }
            foreach (AudioSource a in active<AudioSource>()) a.advance(frameTime);
            Input.endFrame();
            if (loading != null)
            {
                // Progress grows a fixed 0.3 a frame up to 0.9, and the following frame loads the
                // scene; in Unity, progress follows the real loading.
                if (loading.progress < 0.9f) loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
                else
                {
                    AsyncOperation done = loading;
                    loading = null;
                    LoadScene(loadingScene);
                    done.progress = 1f;
                    done.isDone = true;
                }
            }
        }

        internal static List<T> active<T>()
        {
            var found = new List<T>();
            foreach (GameObject root in roots.ToList())
            {
                if (root.activeInHierarchy) found.AddRange(root.transform.GetComponentsInChildren<T>());
            }
            return found;
        }

        internal static void activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList()) wake(c);
            foreach (Transform child in go.transform.children.ToList()) activate(child.gameObject);
        }

        internal static void wake(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            if (!b.awoken) { b.awoken = true; message(b, "Awake"); }
            message(b, "OnEnable");
        }

        internal static void advance(Coroutine c)
        {
            c.frame = Time.frameCount;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.Log(e); more = false; }
            if (!more) { coroutines.Remove(c); return; }
            // Any yielded value but WaitForSeconds, a nested IEnumerator or an AsyncOperation
            // included, just resumes next frame. Unity would run the nested routine to its end or
            // wait for the operation.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
        }

        private static void message(MonoBehaviour b, string name)
        {
            var key = (b.GetType(), name);
            if (!messages.TryGetValue(key, out MethodInfo m))
            {
                m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                messages[key] = m;
            }
            if (m != null) invoke(b, m, null);
        }

        // As in Unity, a script's exception is logged and the frame goes on.
        internal static void invoke(object target, MethodInfo m, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }
    }
}
