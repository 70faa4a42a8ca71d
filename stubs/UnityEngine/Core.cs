// Part of the plain stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour, attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal string m_name = "";

        public string name
        {
            get { return this is Component c ? c.gameObject.m_name : m_name; }
            set { if (this is Component c) c.gameObject.m_name = value; else m_name = value; }
        }

        internal static bool Alive(Object o) { return !(o is null) && !o.destroyed; }
        public static bool operator ==(Object x, Object y) { return x is null || y is null ? !Alive(x) && !Alive(y) : ReferenceEquals(x, y); }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object exists) { return Alive(exists); }
        public override bool Equals(object other) { return other is Object o ? this == o : other is null && !Alive(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static Object Instantiate(Object original) { return EngineHost.Clone(original, null, null); }
        public static T Instantiate<T>(T original) where T : Object { return (T)EngineHost.Clone(original, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)EngineHost.Clone(original, position, rotation); }
        public static void Destroy(Object obj) { EngineHost.QueueDestroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target is Component c ? c.gameObject : target as GameObject;
            if (g is null) return;
            if (!(g.transform.m_parent is null)) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
            g.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool m_active = true, isAsset, keep;
        [NonSerialized] internal int m_layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true, false) { }

        internal GameObject(string name, bool register, bool rect)
        {
            m_name = name;
            isAsset = EngineHost.assetDepth > 0;
            Transform t = rect ? new RectTransform() : new Transform();
            t.m_gameObject = this;
            components.Add(t);
            if (register && !isAsset) EngineHost.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public int layer { get { return m_layer; } set { m_layer = value; } }
        public bool activeSelf { get { return m_active; } }
        public bool activeInHierarchy { get { Transform p = transform.m_parent; return m_active && (p is null || p.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (m_active == value) return;
            m_active = value;
            if (value) EngineHost.AwakeTree(this);
        }

        public static GameObject Find(string name) { return EngineHost.Find(name); }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject g = new GameObject(type.ToString());
            // Every primitive type gets the same flat four-vertex quad, a blank material and no
            // collider. In Unity, CreatePrimitive builds a mesh that matches the type and adds a
            // matching collider.
            g.AddComponent<MeshFilter>().sharedMesh = Mesh.Quad();
            g.AddComponent<MeshRenderer>().sharedMaterial = new Material();
            return g;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(transform is RectTransform)) ToRectTransform();
                return transform;
            }
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) is null) AddComponent(r.m_Type0);
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && !isAsset && EngineHost.deferAwake == 0 && activeInHierarchy) EngineHost.Awake(mb);
            return c;
        }

        void ToRectTransform()
        {
            Transform old = transform;
            RectTransform rt = new RectTransform { m_gameObject = this, m_parent = old.m_parent, children = old.children, m_localRotation = old.m_localRotation, m_localScale = old.m_localScale };
            if (!(old.m_parent is null)) old.m_parent.children[old.m_parent.children.IndexOf(old)] = rt;
            foreach (Transform c in rt.children) c.m_parent = rt;
            components[0] = rt;
            rt.m_anchoredPosition = old.m_localPosition;
            rt.m_localPosition.z = old.m_localPosition.z;
            old.destroyed = true;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T GetComponentInChildren<T>()
        {
            foreach (GameObject g in EngineHost.Walk(this))
            {
                Component c = g.GetComponent(typeof(T));
                if (!(c is null)) return (T)(object)c;
            }
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; !(t is null); t = t.m_parent)
            {
                Component c = t.gameObject.activeInHierarchy ? t.gameObject.GetComponent(typeof(T)) : null;
                if (!(c is null)) return (T)(object)c;
            }
            return default(T);
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class HideInInspector : Attribute { }
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        /// <summary>
        /// Takes one type only, unlike Unity's RequireComponent, which also has constructors for
        /// two and three types.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
