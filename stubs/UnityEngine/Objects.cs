// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
// A destroyed object compares equal to null; the lifecycle and timers are run by Engine (Runtime.cs).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Object
    {
        /// <summary>The native object this managed object stands for.</summary>
        public IntPtr m_CachedPtr;

        /// <summary>Set at the end of the frame in which Destroy was called.</summary>
        internal bool destroyed;

        string m_Name;

        /// <summary>A component's name is its GameObject's.</summary>
        public string name
        {
            get { return this is Component c && (object)c.gameObject != null ? c.gameObject.name : m_Name; }
            set { if (this is Component c && (object)c.gameObject != null) c.gameObject.name = value; else m_Name = value; }
        }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            if (IsNull(x) || IsNull(y)) return IsNull(x) && IsNull(y);
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>Removes a GameObject (with its children) or a component at the end of the frame.</summary>
        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        /// <summary>Clones a GameObject, or the GameObject of a component, with its whole hierarchy.</summary>
        public static T Instantiate<T>(T original) where T : Object { return Engine.Instantiate(original, null, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Engine.Instantiate(original, parent, null, null); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Instantiate(original, null, position, rotation);
        }

        public Object() { }

        /// <summary>Binds the managed object to the native object it stands for.</summary>
        protected Object(UIntPtr ptr) { m_CachedPtr = (IntPtr)ptr; }
    }

    public partial class Component : Object
    {
        /// <summary>Lifecycle state: Awake ran, Start ran, OnEnable ran last (not OnDisable).</summary>
        internal bool awoken, started, onEnabled;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    public partial class Behaviour : Component
    {
        internal bool m_Enabled = true;

        /// <summary>Enabling or disabling a live behaviour sends OnEnable or OnDisable.</summary>
        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; Engine.Refresh(this); }
        }
    }

    /// <summary>Scripts; the serialization hooks are the engine's, overridden by generated code.</summary>
    public partial class MonoBehaviour : Behaviour
    {
        public MonoBehaviour() { }

        /// <summary>Made by a factory for a native object.</summary>
        protected internal MonoBehaviour(UIntPtr ptr) { m_CachedPtr = (IntPtr)ptr; }

        public virtual void Unity_Serialize(int depth, bool cloningObject) { }
        public virtual void Unity_Deserialize(int depth, bool cloningObject) { }
        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject) { }
        public virtual void Unity_NamedSerialize(int depth, bool cloningObject) { }
        public virtual void Unity_NamedDeserialize(int depth, bool cloningObject) { }

        public static void print(object message) { Debug.Log(message); }

        /// <summary>Calls the method of that name (private ones too) after time seconds.</summary>
        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

        /// <summary>Runs the routine to its first yield now, then on after each Update as it asks.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
    }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool m_Active = true;
        /// <summary>A prefab (asset): never in the scene and never sent messages; see Engine.Prefab.</summary>
        internal bool isAsset;
        /// <summary>Whether this object's components were last told they are live (Awake/OnEnable).</summary>
        internal bool live;

        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.Register(this);
        }

        public Transform transform { get; internal set; }
        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>Activating sends Awake (once) and OnEnable; deactivating sends OnDisable and stops coroutines.</summary>
        public void SetActive(bool value)
        {
            m_Active = value;
            Engine.Refresh(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            if (c is Transform t)
            {
                if (transform != null) t.Replace(transform);
                else components.Add(t);
                transform = t;
            }
            else components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Makes the component with its parameterless constructor; a live object awakes it at once.</summary>
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Engine.Refresh(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        /// <summary>Searches this object, then its active children depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }
}
