// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;

namespace UnityEngine
{
    public partial class Object
    {
        /// <summary>The native object this managed object stands for.</summary>
        public IntPtr m_CachedPtr;

        public string name { get; set; }

        public Object() { }

        /// <summary>Binds the managed object to the native object it stands for.</summary>
        protected Object(UIntPtr ptr) { m_CachedPtr = (IntPtr)ptr; }
    }

    public partial class Component : Object
    {
    }

    public partial class Behaviour : Component
    {
    }

    /// <summary>Scripts; the serialization hooks are the engine's, overridden by generated code.</summary>
    public partial class MonoBehaviour : Behaviour
    {
        public virtual void Unity_Serialize(int depth, bool cloningObject) { }
        public virtual void Unity_Deserialize(int depth, bool cloningObject) { }
        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject) { }
        public virtual void Unity_NamedSerialize(int depth, bool cloningObject) { }
        public virtual void Unity_NamedDeserialize(int depth, bool cloningObject) { }
    }

    public sealed partial class GameObject : Object
    {
    }
}
