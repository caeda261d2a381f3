/*
 * Holds serializable analytics trigger data, a target GameObject and a method path string, and
 * lets native callers drive its serialization. The static Invoke methods resolve an instance from
 * a GC handle and a packed argument array, then call the matching Unity_ method. Those methods
 * read or write the two fields through shared singleton writer, reader and remapper instances.
 * Both plain and named variants handle the target first, then the path, and skip the target once
 * depth exceeds 7. Each read must therefore use the same variant and depth as the write that
 * produced the data.
 */
namespace UnityEngine.Analytics {
    using System;
    using UnityEngine;
    using UnityEngine.Internal;
    using UnityEngine.Scripting;
    
    [Serializable()]
    public class TrackableTrigger : IUnitySerializable {
        [SerializeField()]
        protected internal GameObject m_Target;
        [SerializeField()]
        protected internal string m_MethodPath;
        public TrackableTrigger() {
        }
        /// <summary>
        /// At depth 8 or more only the path is written, so Unity_Deserialize must get the same
        /// depth or it would read the path where it expects the target.
        /// </summary>
        public virtual void Unity_Serialize(System.Int32 depth, System.Boolean cloningObject) {
            if ((depth <= 7)) {
                UnityEngine.Serialization.SerializedStateWriter.Instance.WriteUnityEngineObject(m_Target);
            }
            UnityEngine.Serialization.SerializedStateWriter.Instance.WriteString(m_MethodPath);
        }
        public virtual void Unity_Deserialize(System.Int32 depth, System.Boolean cloningObject) {
            // Above depth 7 the target is not read, so m_Target keeps its value. A read object
            // that is not a GameObject becomes null.
            if ((depth <= 7)) {
                m_Target = UnityEngine.Serialization.SerializedStateReader.Instance.ReadUnityEngineObject() as UnityEngine.GameObject;
            }
            m_MethodPath = UnityEngine.Serialization.SerializedStateReader.Instance.ReadString();
        }
        /// <summary>
        /// The object cast makes this a plain reference test that bypasses UnityEngine.Object's
        /// overloaded equality, so a destroyed but still referenced target is remapped too; a
        /// replacement that is not a GameObject turns the field into null.
        /// </summary>
        public virtual void Unity_RemapPPtrs(System.Int32 depth, System.Boolean cloningObject) {
            if (((object)m_Target != null)) {
                m_Target = UnityEngine.Serialization.PPtrRemapper.Instance.GetNewInstanceToReplaceOldInstance(m_Target) as UnityEngine.GameObject;
            }
        }
        /// <summary>
        /// Pins the shared payload so raw pointers into it stay valid while the writer uses them;
        /// the pointers at offsets 129 and 535 are passed as the name arguments and must match
        /// those used in Unity_NamedDeserialize.
        /// </summary>
        public virtual unsafe void Unity_NamedSerialize(System.Int32 depth, System.Boolean cloningObject) {
    fixed (System.Byte* names = &global::UnityEngine.Internal.SerializedData.Payload[0]) {
        if ((depth <= 7)) {
            UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteUnityEngineObject(m_Target, ((System.IntPtr)(names + 129)));
        }
        UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteString(m_MethodPath, ((System.IntPtr)(names + 535)));
        return;
    }
        }
        /// <summary>
        /// Uses the same offsets and depth limit as Unity_NamedSerialize; as in Unity_Deserialize,
        /// a skipped target keeps its old value and a non-GameObject result becomes null.
        /// </summary>
        public virtual unsafe void Unity_NamedDeserialize(System.Int32 depth, System.Boolean cloningObject) {
    fixed (System.Byte* names = &global::UnityEngine.Internal.SerializedData.Payload[0]) {
        if ((depth <= 7)) {
            m_Target = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadUnityEngineObject(((System.IntPtr)(names + 129))) as UnityEngine.GameObject;
        }
        m_MethodPath = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadString(((System.IntPtr)(names + 535)));
        return;
    }
        }
            /// <summary>
            /// Neither pointer constructor sets the fields, so both start null.
            /// </summary>
            protected internal unsafe TrackableTrigger(global::System.UIntPtr ptr) {
            }
            protected internal unsafe TrackableTrigger(global::System.UIntPtr ptr, global::System.Int64* args) : this(ptr) {
            }
        /// <summary>
        /// Each Invoke method reads depth from the first slot as Int32 and cloningObject from the
        /// first byte of the second slot, where any nonzero value means true, so args {3, 1} give
        /// depth 3 and cloningObject true; each returns -1.
        /// </summary>
        public static unsafe global::System.Int64 InvokeDeserialize(global::System.Int64 instance, global::System.Int64* args) {
            ((global::UnityEngine.Analytics.TrackableTrigger)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Deserialize((*((global::System.Int32*)(args + 0))), (*((global::System.SByte*)(args + 1))) != 0);
            return -1;
        }
        public static unsafe global::System.Int64 InvokeNamedDeserialize(global::System.Int64 instance, global::System.Int64* args) {
            ((global::UnityEngine.Analytics.TrackableTrigger)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedDeserialize((*((global::System.Int32*)(args + 0))), (*((global::System.SByte*)(args + 1))) != 0);
            return -1;
        }
        public static unsafe global::System.Int64 InvokeNamedSerialize(global::System.Int64 instance, global::System.Int64* args) {
            ((global::UnityEngine.Analytics.TrackableTrigger)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedSerialize((*((global::System.Int32*)(args + 0))), (*((global::System.SByte*)(args + 1))) != 0);
            return -1;
        }
        public static unsafe global::System.Int64 InvokeRemapPPtrs(global::System.Int64 instance, global::System.Int64* args) {
            ((global::UnityEngine.Analytics.TrackableTrigger)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_RemapPPtrs((*((global::System.Int32*)(args + 0))), (*((global::System.SByte*)(args + 1))) != 0);
            return -1;
        }
        public static unsafe global::System.Int64 InvokeSerialize(global::System.Int64 instance, global::System.Int64* args) {
            ((global::UnityEngine.Analytics.TrackableTrigger)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Serialize((*((global::System.Int32*)(args + 0))), (*((global::System.SByte*)(args + 1))) != 0);
            return -1;
        }
    }
    /// <summary>
    /// Has no fields and no serialization methods, and its constructors do nothing.
    /// </summary>
    public class TriggerMethod {
        public TriggerMethod() {
        }
            protected internal unsafe TriggerMethod(global::System.UIntPtr ptr) {
            }
            protected internal unsafe TriggerMethod(global::System.UIntPtr ptr, global::System.Int64* args) : this(ptr) {
            }
    }
}
