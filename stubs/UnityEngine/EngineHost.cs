// Part of the plain stand-in for the Unity engine: EngineHost, the host API the start program and tests use (scenes, prefabs, player loop, input feed).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        static string s_dataPath;
        public static string installPath { get { return AppContext.BaseDirectory; } }
        public static string dataPath
        {
            get { string d = s_dataPath ?? Path.Combine(Directory.GetCurrentDirectory(), "data"); Directory.CreateDirectory(d); return d; }
            set { s_dataPath = value; Directory.CreateDirectory(value); }
        }
        public static int screenWidth = 1920, screenHeight = 1080;
        public const float frameTime = 1f / 60f;
        // The mouse as the host feeds it (held until changed).
        public static Vector3 mousePosition;
        public static Vector2 mouseScrollDelta;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static int assetDepth, deferAwake;
        internal static string pendingLoad;
        static readonly List<string> s_sceneNames = new List<string>();
        static readonly List<Action> s_sceneBuilders = new List<Action>();
        static readonly Dictionary<string, Func<GameObject>> s_prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();
        static readonly List<Object> s_destroyQueue = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool s_loadedOnce;

        internal static int sceneCount { get { return s_sceneNames.Count; } }

        public static void RegisterScene(string name, Action build)
        {
            int i = s_sceneNames.IndexOf(name);
            if (i >= 0) s_sceneBuilders[i] = build; else { s_sceneNames.Add(name); s_sceneBuilders.Add(build); }
        }

        public static void RegisterPrefab(string path, Func<GameObject> build) { s_prefabs[path] = build; }

        public static void LoadScene(string name)
        {
            int index = s_sceneNames.IndexOf(name);
            if (index < 0) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
            if (!s_loadedOnce) Screen.Restore();
            foreach (GameObject g in roots.ToArray()) if (!g.keep) DestroyNow(g, true);
            deferAwake++;
            try { s_sceneBuilders[index](); }
            catch (Exception e) { Debug.LogError(e); }
            finally { deferAwake--; }
            foreach (GameObject g in roots.ToArray()) AwakeTree(g);
            Application.s_loadedLevel = index;
            // As in Unity, the first scene gets no OnLevelWasLoaded; the application gains focus instead.
            bool first = !s_loadedOnce;
            s_loadedOnce = true;
            foreach (MonoBehaviour mb in All<MonoBehaviour>())
                if (Live(mb)) Send(mb, first ? "OnApplicationFocus" : "OnLevelWasLoaded", first ? (object)true : index);
        }

        public static void Frame()
        {
            Time.frameCount++;
            Input.NextFrame();
            foreach (MonoBehaviour mb in All<MonoBehaviour>())
                if (Live(mb) && mb.awoken && !mb.started) { mb.started = true; Send(mb, "Start"); }
            // FixedUpdate runs exactly once per frame here, whereas Unity runs it zero or more
            // times per frame as fixed timesteps fall due.
            Phase("FixedUpdate");
            Phase("Update");
            foreach (Animator a in All<Animator>()) if (a.enabled) a.m_time += Time.deltaTime * Math.Abs(a.speed);
            Phase("LateUpdate");
            foreach (Event e in Input.Events()) { Event.current = e; Phase("OnGUI"); }
            Event.current = null;
            foreach (Camera cam in All<Camera>())
            {
                if (!cam.enabled) continue;
                foreach (string m in new[] { "OnPreCull", "OnPreRender", "OnPostRender" })
                    foreach (Component c in cam.gameObject.components.ToArray())
                        if (c is MonoBehaviour mb && Live(mb) && mb.started) Send(mb, m);
            }
            while (s_destroyQueue.Count > 0) { Object o = s_destroyQueue[0]; s_destroyQueue.RemoveAt(0); DestroyNow(o, true); }
            if (pendingLoad != null) { string n = pendingLoad; pendingLoad = null; LoadScene(n); }
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds / frameTime - 0.001f); i > 0; i--) Frame();
        }

        public static void PressKey(KeyCode key) { Input.pressed.Add(key); }
        public static void HoldKey(KeyCode key, bool down) { if (down) Input.holds.Add(key); else Input.holds.Remove(key); }
        public static IEnumerable<GameObject> Roots() { return roots.ToArray(); }

        public static void Reset()
        {
            foreach (GameObject g in roots.ToArray()) MarkDestroyed(g);
            roots.Clear();
            foreach (Object o in s_assets.Values) if (o is GameObject g) MarkDestroyed(g); else o.destroyed = true;
            s_assets.Clear();
            s_destroyQueue.Clear();
            pendingLoad = null;
            s_loadedOnce = false;
            assetDepth = deferAwake = 0;
            Input.Clear();
            mousePosition = Vector3.zero;
            mouseScrollDelta = Vector2.zero;
            Event.current = null;
            Time.frameCount = 0;
            Application.s_loadedLevel = 0;
        }

        // ---- object model ----

        internal static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        static void Phase(string message)
        {
            foreach (MonoBehaviour mb in All<MonoBehaviour>()) if (Live(mb) && mb.started) Send(mb, message);
        }

        internal static List<T> All<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (GameObject r in roots.ToArray())
                foreach (GameObject g in Walk(r))
                    foreach (Component c in g.components) if (c is T t) list.Add(t);
            return list;
        }

        // The object and its active descendants in hierarchy order (inactive subtrees left out).
        internal static List<GameObject> Walk(GameObject g)
        {
            List<GameObject> list = new List<GameObject>();
            Collect(g, list);
            return list;
        }

        static void Collect(GameObject g, List<GameObject> list)
        {
            if (!g.m_active) return;
            list.Add(g);
            foreach (Transform t in g.transform.children) Collect(t.gameObject, list);
        }

        internal static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/', 2);
            foreach (GameObject r in roots.ToArray())
                foreach (GameObject g in name.StartsWith("/") ? new List<GameObject> { r } : Walk(r))
                {
                    if (!g.m_active || g.m_name != parts[0]) continue;
                    if (parts.Length == 1) return g;
                    Transform t = g.transform.Find(parts[1]);
                    if (!(t is null) && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            return null;
        }

        internal static T First<T>() where T : Component { return All<T>().FirstOrDefault(); }

        internal static bool Send(MonoBehaviour mb, string message, params object[] args)
        {
            Type type = mb.GetType();
            (Type, string, int) key = (type, message, args.Length);
            if (!s_methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                s_methods[key] = m;
            }
            if (m == null) return false;
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }

        internal static void Awake(MonoBehaviour mb) { mb.awoken = true; Send(mb, "Awake"); }

        // Awake for the not yet awoken components of an object that is (now) active in a scene.
        internal static void AwakeTree(GameObject g)
        {
            if (g.isAsset || deferAwake > 0 || !g.activeInHierarchy) return;
            AwakeRec(g);
        }

        static void AwakeRec(GameObject g)
        {
            if (g.destroyed || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed) Awake(mb);
            foreach (Transform t in g.transform.children.ToArray()) AwakeRec(t.gameObject);
        }

        internal static void QueueDestroy(Object o)
        {
            if (!(o is null) && !s_destroyQueue.Contains(o)) s_destroyQueue.Add(o);
        }

        static void DestroyNow(Object o, bool messages)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                if (messages) SendOnDestroy(g);
                Transform t = g.transform;
                if (t.m_parent is null) roots.Remove(g); else t.m_parent.children.Remove(t);
                MarkDestroyed(g);
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c)
            {
                if (messages && c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
                c.m_gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }

        static void SendOnDestroy(GameObject g)
        {
            foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Send(mb, "OnDestroy");
            foreach (Transform t in g.transform.children.ToArray()) SendOnDestroy(t.gameObject);
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform t in g.transform.children) MarkDestroyed(t.gameObject);
        }

        // ---- assets ----

        internal static Object LoadAsset(string path)
        {
            if (s_assets.TryGetValue(path, out Object a) && !a.destroyed) return a;
            if (s_prefabs.TryGetValue(path, out Func<GameObject> build))
            {
                assetDepth++;
                try { a = build(); } finally { assetDepth--; }
            }
            else a = LoadFile(path);
            if (!(a is null)) s_assets[path] = a;
            return a;
        }

        static Object LoadFile(string path)
        {
            string dir = Path.Combine(installPath, "Resources", Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            string name = Path.GetFileName(path);
            foreach (string f in Directory.GetFiles(dir).OrderBy(x => x, StringComparer.Ordinal))
            {
                if (!string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) continue;
                // Any matching file becomes a TextAsset of its raw bytes whatever its extension,
                // whereas Unity's Resources.Load gives an object of the file's imported type, such
                // as a Texture2D for an image.
                return new TextAsset(File.ReadAllBytes(f)) { name = name };
            }
            return null;
        }

        internal static Camera MainCamera()
        {
            List<Camera> cams = All<Camera>().Where(c => c.enabled).ToList();
            return cams.FirstOrDefault(c => c.gameObject.m_name == "Main Camera") ?? cams.FirstOrDefault();
        }

        // ---- Instantiate: Unity's serialization rules ----

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original is Component oc ? oc.gameObject : original as GameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (src is null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, map, 0);
                copy.m_name = original.m_name + "(Clone)";
                return copy;
            }
            GameObject root = CloneTree(src, map);
            root.m_name = src.m_name + "(Clone)";
            foreach (KeyValuePair<object, object> p in map.ToArray()) if (p.Key is Component) CopyFields(p.Key, p.Value, map, 0);
            if (position.HasValue) root.transform.position = position.Value;
            if (rotation.HasValue) root.transform.localRotation = rotation.Value;
            if (!root.isAsset) roots.Add(root);
            AwakeTree(root);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject s, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(s.m_name, false, s.transform is RectTransform) { m_active = s.m_active, m_layer = s.m_layer };
            map[s] = g;
            foreach (Component c in s.components)
            {
                Component n = c is Transform ? g.transform : (Component)Activator.CreateInstance(c.GetType(), true);
                if (!(c is Transform)) { n.m_gameObject = g; g.components.Add(n); }
                map[c] = n;
            }
            foreach (Transform t in s.transform.children)
            {
                GameObject child = CloneTree(t.gameObject, map);
                child.transform.m_parent = g.transform;
                g.transform.children.Add(child.transform);
            }
            return g;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            for (Type t = dst.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(EngineHost).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (engine) { f.SetValue(dst, CopyEngineValue(f.GetValue(src), map)); continue; }
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType))
                        f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, depth));
                }
            }
        }

        static object CopyEngineValue(object v, Dictionary<object, object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            if (v is Array a)
            {
                Array r = (Array)a.Clone();
                for (int i = 0; i < r.Length; i++) if (r.GetValue(i) is Object e && map.TryGetValue(e, out object m2)) r.SetValue(m2, i);
                return r;
            }
            if (v is IDictionary d)
            {
                IDictionary r = (IDictionary)Activator.CreateInstance(v.GetType());
                foreach (DictionaryEntry e in d) r[e.Key] = e.Value;
                return r;
            }
            return v;
        }

        static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            Type e = t.IsArray && t.GetArrayRank() == 1 ? t.GetElementType() : IsList(t) ? t.GetGenericArguments()[0] : null;
            if (e != null) return !e.IsArray && !IsList(e) && Serializable(e);
            if (t.Assembly == typeof(EngineHost).Assembly) return t.IsValueType;
            if (t.Assembly == typeof(object).Assembly || t.IsAbstract || t.IsGenericType) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        // Unity writes null strings, arrays, lists and serializable class instances back as empty ones.
        static object CopyValue(object v, Type ft, Dictionary<object, object> map, int depth)
        {
            if (typeof(Object).IsAssignableFrom(ft)) return v is Object o && map.TryGetValue(o, out object m) ? m : v;
            if (ft == typeof(string)) return v ?? "";
            if (ft.IsValueType) return v;
            if (ft.IsArray)
            {
                Array a = (Array)v;
                Array r = Array.CreateInstance(ft.GetElementType(), a == null ? 0 : a.Length);
                for (int i = 0; i < r.Length; i++) r.SetValue(CopyValue(a.GetValue(i), ft.GetElementType(), map, depth), i);
                return r;
            }
            if (IsList(ft))
            {
                IList r = (IList)Activator.CreateInstance(ft);
                if (v != null) foreach (object x in (IList)v) r.Add(CopyValue(x, ft.GetGenericArguments()[0], map, depth));
                return r;
            }
            if (depth >= 7) return null;
            object copy = ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(ft, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(ft);
            CopyFields(v ?? copy, copy, map, depth + 1);
            return copy;
        }
    }
}
