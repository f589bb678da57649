// Stand-in for Unity's engine (UnityEngine): Host (simulated frame loop, lifecycle, scenes, Instantiate), Time, Application, Resources, PlayerPrefs, Debug
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Host
    {
        public static float frameTime = 1f / 30f;
        public static Action<string> sceneBuilder;
        public static Func<string, Object> prefabBuilder;
        public static Action<string> output;
        public static string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ground", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        public static event Action frameEnd;
        public static event Action reset;

        internal class Call { public MonoBehaviour owner; public string method; public float due, rate; }
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static List<Call> invokes = new List<Call>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();
        internal static int assetMode, suspend;
        internal static string pendingScene;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static void Print(string line) { output?.Invoke(line); }

        public static void Step()
        {
            float dt = frameTime;
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Time.unscaledTime += dt;
            Time.realtimeSinceStartup += dt;
            List<MonoBehaviour> all = Behaviours();
            foreach (MonoBehaviour m in all) if (!m.started && Runs(m)) { m.started = true; Life(m, "Start"); }
            if (Time.timeScale > 0) foreach (MonoBehaviour m in all) if (m.started && Runs(m)) Life(m, "FixedUpdate");
            foreach (MonoBehaviour m in all) if (m.started && Runs(m)) Life(m, "Update");
            foreach (Call c in invokes.ToArray())
            {
                if (!invokes.Contains(c) || Time.time + 1e-4f < c.due) continue;
                if (c.rate < 0 || c.owner.destroyed) invokes.Remove(c);
                else c.due = Math.Max(c.due + c.rate, Time.time);
                if (!c.owner.destroyed) CallMethod(c.owner, c.method, null);
            }
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done || c.frame == Time.frameCount) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (c.wait is WaitForSeconds ? Time.time + 1e-4f >= c.until : c.wait is Coroutine ? ((Coroutine)c.wait).done : true) Advance(c);
            }
            routines.RemoveAll(c => c.done);
            frameEnd?.Invoke();
            foreach (MonoBehaviour m in all) if (m.started && Runs(m)) Life(m, "LateUpdate");
            foreach (Animator a in new List<Object>(FindAll(typeof(Animator))))
                if (a.enabled) foreach (Component c in a.gameObject.components.ToArray()) if (c is MonoBehaviour && Runs((MonoBehaviour)c)) Life(c, "OnAnimatorIK", 0);
            Physics.Triggers();
            Predicate<KeyValuePair<Object, float>> due = kv => kv.Value <= Time.time + 1e-4f;
            List<KeyValuePair<Object, float>> dead = destroys.FindAll(due);
            destroys.RemoveAll(due);
            foreach (KeyValuePair<Object, float> kv in dead) DestroyNow(kv.Key);
            if (pendingScene != null) LoadScene(pendingScene);
        }

        public static void Run(float seconds)
        {
            for (int i = Frames(seconds); i > 0; i--) Step();
        }

        // whole frames in a span of game time (a sum of frame times lands just under it)
        public static int Frames(float seconds)
        {
            return Mathf.CeilToInt(seconds / frameTime - 1e-3f);
        }

        public static void LoadScene(string name)
        {
            pendingScene = null;
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null && !go.keep) DestroyNow(go);
            Application.loadedLevelName = name;
            Time.timeSinceLevelLoad = 0;
            Print("scene: " + name);
            suspend++;
            try { sceneBuilder?.Invoke(name); }
            finally { suspend--; }
            foreach (GameObject go in objects.ToArray()) if (go.activeInHierarchy) foreach (Component c in go.components.ToArray()) Awaken(c);
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            objects.Clear();
            destroys.Clear();
            invokes.Clear();
            routines.Clear();
            cache.Clear();
            Physics.pairs.Clear();
            PlayerPrefs.DeleteAll();
            pendingScene = null;
            Time.time = Time.unscaledTime = Time.realtimeSinceStartup = Time.timeSinceLevelLoad = Time.deltaTime = Time.unscaledDeltaTime = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            Application.loadedLevelName = "";
            reset?.Invoke();
        }

        static bool Runs(MonoBehaviour m) { return !m.destroyed && m.on && m.gameObject.activeInHierarchy; }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> l = new List<MonoBehaviour>();
            foreach (GameObject go in objects) if (go.activeInHierarchy) foreach (Component c in go.components) if (c is MonoBehaviour) l.Add((MonoBehaviour)c);
            return l;
        }

        internal static IEnumerable<Object> FindAll(Type type)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                GameObject go = objects[i];
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                for (int j = 0; j < go.components.Count; j++) if (type.IsInstanceOfType(go.components[j]) && !go.components[j].destroyed) yield return go.components[j];
            }
        }

        internal static List<Transform> Roots()
        {
            List<Transform> l = new List<Transform>();
            foreach (GameObject go in objects) if (go.transform.parent == null) l.Add(go.transform);
            return l;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            MethodInfo found;
            if (methods.TryGetValue((type, name), out found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(All))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) { found = m; break; }
            return methods[(type, name)] = found;
        }

        internal static object CallMethod(Component target, string name, object arg)
        {
            MethodInfo m = Method(target.GetType(), name);
            if (m == null) return null;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try { return m.Invoke(target, args); }
            catch (Exception e) { Report(e.InnerException ?? e); return null; }
        }

        internal static void Report(Exception e)
        {
            string at = e.StackTrace != null ? e.StackTrace.Split('\n')[0].Trim() : "";
            Print("exception: " + e.GetType().Name + ": " + e.Message + " " + at);
        }

        internal static void Life(Component c, string name, object arg = null)
        {
            if (!(c is MonoBehaviour) || Method(c.GetType(), name) == null) return;
            IEnumerator r = CallMethod(c, name, arg) as IEnumerator;
            if (r != null) StartRoutine((MonoBehaviour)c, r, null);
        }

        internal static void Awaken(Component c)
        {
            if (suspend > 0 || c.destroyed || !c.gameObject.activeInHierarchy) return;
            if (!c.awoken) { c.awoken = true; Life(c, "Awake"); }
            Behaviour b = c as Behaviour;
            if (b != null && b.on && !b.live && !c.destroyed && c.gameObject.activeInHierarchy) { b.live = true; Life(c, "OnEnable"); }
        }

        internal static void Enable(Behaviour b, bool on)
        {
            if (suspend > 0 || !b.awoken) return;
            if (on && !b.live) { b.live = true; Life(b, "OnEnable"); }
            else if (!on && b.live) { b.live = false; Life(b, "OnDisable"); }
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            if (suspend > 0 || go.activeInHierarchy == was) return;
            if (was) Deactivate(go);
            else Activate(go);
        }

        static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) Awaken(c);
            foreach (Transform t in go.transform.children.ToArray()) Activate(t.gameObject);
        }

        static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.live) { b.live = false; Life(b, "OnDisable"); }
            }
            foreach (Coroutine r in routines) if (r.owner.gameObject == go) r.done = true;
            foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject.active) Deactivate(t.gameObject);
        }

        internal static void DestroyNow(Object o)
        {
            if ((object)o == null || o.destroyed || o is Transform) return;
            GameObject go = o as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) Deactivate(go);
                Kill(go);
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                go.transform.parentT = null;
                objects.RemoveAll(g => g.destroyed);
            }
            else if (o is Component)
            {
                Component c = (Component)o;
                Behaviour b = c as Behaviour;
                if (b != null && b.live) { b.live = false; Life(b, "OnDisable"); }
                if (c.awoken) Life(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void Kill(GameObject go)
        {
            foreach (Transform t in go.transform.children.ToArray()) Kill(t.gameObject);
            foreach (Component c in go.components.ToArray())
            {
                if (c.awoken) Life(c, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, method = method };
            c.stack.Add(routine);
            routines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            c.frame = Time.frameCount;
            while (c.stack.Count > 0 && !c.done)
            {
                IEnumerator top = c.stack[c.stack.Count - 1];
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); c.done = true; return; }
                if (!more) { c.stack.RemoveAt(c.stack.Count - 1); continue; }
                object y = top.Current;
                if (y is IEnumerator) { c.stack.Add((IEnumerator)y); continue; }
                c.wait = y;
                if (y is WaitForSeconds) c.until = Time.time + ((WaitForSeconds)y).seconds;
                return;
            }
            c.done = true;
        }

        internal static Object Clone(Object original, Transform parent, bool worldStays, bool placed = false, Vector3 pos = default(Vector3), Quaternion rot = default(Quaternion))
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                Object a = original is Material ? new Material((Material)original) : (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
                a.id = Object.NextId();
                a.name = original.name + "(Clone)";
                return a;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root;
            suspend++;
            try
            {
                root = CloneTree(src, map);
                root.name = src.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> kv in map)
                    if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, kv.Key.GetType(), map);
                Transform t = root.transform;
                if (parent == null || worldStays)
                {
                    t.localPos = src.transform.position;
                    t.localRot = src.transform.rotation;
                }
                if (parent != null) t.SetParent(parent, worldStays);
                if (placed)
                {
                    t.position = pos;
                    t.rotation = rot;
                }
            }
            finally { suspend--; }
            if (suspend == 0) Activate(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
            map[src] = g;
            RectTransform a = (RectTransform)src.transform, b = (RectTransform)g.transform;
            map[a] = b;
            b.localPos = a.localPos;
            b.localRot = a.localRot;
            b.scale = a.scale;
            b.anchorMin = a.anchorMin;
            b.anchorMax = a.anchorMax;
            b.pivot = a.pivot;
            b.sizeDelta = a.sizeDelta;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = g;
                if (c is Behaviour) ((Behaviour)n).on = ((Behaviour)c).on;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform ch in src.transform.children)
            {
                Transform n = CloneTree(ch.gameObject, map).transform;
                n.parentT = b;
                b.children.Add(n);
            }
            return g;
        }

        static bool Engine(Type t) { return t.Assembly == typeof(Host).Assembly; }
        static bool Sys(Type t) { return t.Assembly == typeof(object).Assembly || t.Namespace != null && t.Namespace.StartsWith("System"); }

        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(All))
                    if (Engine(t) ? !f.IsDefined(typeof(NonSerializedAttribute), false) : Serialized(f)) f.SetValue(to, Map(f.GetValue(from), map));
        }

        static bool Serialized(FieldInfo f)
        {
            return (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && !f.IsStatic && Serializable(f.FieldType);
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || Engine(t) || !Sys(t) && (t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false));
        }

        static object Map(object v, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            Type t = v.GetType();
            Object o = v as Object;
            if ((object)o != null) { Object r; return map.TryGetValue(o, out r) ? r : o; }
            if (v is UnityEngine.Events.UnityEventBase) return ((UnityEngine.Events.UnityEventBase)v).Clone(x => Map(x, map));
            if (t.IsArray)
            {
                Array s = (Array)v, n = Array.CreateInstance(t.GetElementType(), s.Length);
                for (int i = 0; i < s.Length; i++) n.SetValue(Map(s.GetValue(i), map), i);
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList n = (IList)Activator.CreateInstance(t);
                foreach (object x in (IList)v) n.Add(Map(x, map));
                return n;
            }
            if (v is IDictionary && t.IsGenericType) return Activator.CreateInstance(t, v);
            if (t.IsPrimitive || t.IsEnum || Sys(t) || Engine(t)) return v;
            object copy = t.IsValueType ? v : RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, copy, t, map);
            return copy;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static bool isPlaying { get { return true; } }
        public static void LoadLevel(string name) { Host.pendingScene = name; }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            bool prefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            string key = prefab ? path : path + ":" + type.Name;
            Object r;
            if (!(Host.cache.TryGetValue(key, out r) && r))
            {
                r = null;
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
                if (type.IsAssignableFrom(typeof(TextAsset)) && Directory.Exists(dir))
                    foreach (string f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
                        if (r == null) r = new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(path) };
                if (r != null) key = path + ":" + typeof(TextAsset).Name;
                else if (!prefab && type != typeof(TextAsset))
                {
                    r = (Object)Activator.CreateInstance(type, true);
                    r.name = Path.GetFileName(path);
                }
                else if (Host.prefabBuilder != null)
                {
                    Host.assetMode++;
                    try { r = Host.prefabBuilder(path); }
                    finally { Host.assetMode--; }
                }
                if (r == null) return null;
                Host.cache[key] = r;
            }
            if (typeof(Component).IsAssignableFrom(type) && r is GameObject) return ((GameObject)r).GetComponent(type);
            return type.IsInstanceOfType(r) ? r : null;
        }
        public static void UnloadAsset(Object asset)
        {
            foreach (string k in new List<string>(Host.cache.Keys)) if (Host.cache[k] == asset) Host.cache.Remove(k);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        static T Get<T>(string key, T d) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : d; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print("log: " + message); }
        public static void LogError(object message) { Host.Print("error: " + message); }
    }
}
