/*
 * Holds the list of parameters an analytics event can report, and moves that list to and from the
 * engine's serialized state. Each FieldWithTarget names one parameter and supplies its value in
 * one of two ways: a fixed string, or a dotted member path walked from a target object by
 * reflection. TrackableProperty owns a list of these entries and drives their binary
 * serialization, named serialization and object-reference remapping. It passes depth + 1 down to
 * each entry, so the shared depth limit of 7 cuts off deep nesting. The static long-returning
 * methods let native code reach both classes through GC handles: each one resolves the instance,
 * gets, sets or invokes, and returns a handle to the result or -1 when there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    // Describes the prospective parameters for an AnalyticsEvent
    [Serializable]
    public class TrackableProperty : IUnitySerializable
    {
        /// <summary>
        /// One parameter: a name, plus either a fixed string (when m_DoStatic is set) or a path
        /// read from m_Target; m_TypeString is stored and serialized alongside the others.
        /// </summary>
        [Serializable]
        public class FieldWithTarget : IUnitySerializable
        {
            [SerializeField]
            protected internal string m_ParamName;

            /// <summary>
            /// Root object for the path lookup in GetValue. It is the only object reference here,
            /// so it alone is depth-limited in serialization and changed by remapping.
            /// </summary>
            [SerializeField]
            protected internal Object m_Target;
            /// <summary>
            /// Dot-separated chain of property or field names walked from m_Target, for example
            /// "a.b".
            /// </summary>
            [SerializeField]
            protected internal string m_FieldPath;
            [SerializeField]
            protected internal string m_TypeString;
            /// <summary>
            /// When true, GetValue returns m_StaticString and ignores m_Target and m_FieldPath.
            /// </summary>
            [SerializeField]
            protected internal bool m_DoStatic;
            [SerializeField]
            protected internal string m_StaticString;

            public FieldWithTarget()
            {
            }

            /// <summary>
            /// Construction hooks that take a dummy pointer, and in the overload below an argument
            /// block; both leave every field at its default.
            /// </summary>
            protected internal FieldWithTarget(UIntPtr dummy)
            {
            }

            protected internal unsafe FieldWithTarget(UIntPtr dummy, long* args) : this(dummy)
            {
            }

            public string paramName { get { return m_ParamName; } set { m_ParamName = value; } }
            public Object target { get { return m_Target; } set { m_Target = value; } }
            public string fieldPath { get { return m_FieldPath; } set { m_FieldPath = value; } }
            public string typeString { get { return m_TypeString; } set { m_TypeString = value; } }
            public bool doStatic { get { return m_DoStatic; } set { m_DoStatic = value; } }
            public string staticString { get { return m_StaticString; } set { m_StaticString = value; } }

            /// <summary>
            /// Resolves the parameter's value. In the path case each segment is looked up on the
            /// object reached so far, and a property wins over a field of the same name. With
            /// fieldPath "a.b" it reads member a of m_Target, then member b of that result, and
            /// returns that. If any segment matches neither a property nor a field, the whole
            /// result is null rather than a partial value.
            /// </summary>
            public object GetValue()
            {
                if (m_DoStatic)
                {
                    // The stored string is returned as it is, including when it is null.
                    return m_StaticString;
                }
                else
                {
                    object currentObject = m_Target;
                    string[] pathParts = m_FieldPath.Split('.');

                    foreach (string item in pathParts)
                    {
                        // The type comes from the current value rather than a declared type, so a
                        // segment can name a member that only a subclass has.
                        Type currentType = currentObject.GetType();
                        var propertyInfo = Unity.Partial.System.Type.GetProperty(currentType, item);

                        var fieldInfo = Unity.Partial.System.Type.GetField(currentType, item);
                        if (propertyInfo != null)
                        {
                            // A null index argument reads the property as a plain, non-indexed
                            // property.
                            currentObject = propertyInfo.GetValue(currentObject, null);
                        }
                        else if (fieldInfo != null)
                        {
                            currentObject = fieldInfo.GetValue(currentObject);
                        }
                        else
                        {
                            return null;
                        }
                    }

                    // After the last segment the value reached is returned; it can be of any type,
                    // not only a string.
                    return currentObject;
                }
            }

            /// <summary>
            /// Writes the fields in a fixed order that Unity_Deserialize reads back. Adding,
            /// removing or reordering a write here needs the same change there, or every later
            /// value in the stream shifts.
            /// </summary>
            public virtual void Unity_Serialize(int depth, bool cloningObject)
            {
                UnityEngine.Serialization.SerializedStateWriter.Instance.WriteString(m_ParamName);
                // The object reference is written only at depth 7 or less. A TrackableProperty at
                // depth 7 passes depth 8 here, so its entries keep their strings and flag but drop
                // the target, and the reader skips the target at the same depth.
                if (depth <= 7)
                    UnityEngine.Serialization.SerializedStateWriter.Instance.WriteUnityEngineObject(m_Target);
                UnityEngine.Serialization.SerializedStateWriter.Instance.WriteString(m_FieldPath);
                UnityEngine.Serialization.SerializedStateWriter.Instance.WriteString(m_TypeString);
                UnityEngine.Serialization.SerializedStateWriter.Instance.WriteBoolean(m_DoStatic);
                // Align follows the one-byte boolean and must match the Align in the readers, so
                // the next string starts at the same position on both sides.
                UnityEngine.Serialization.SerializedStateWriter.Instance.Align();
                UnityEngine.Serialization.SerializedStateWriter.Instance.WriteString(m_StaticString);
            }

            /// <summary>
            /// Reads the same sequence that Unity_Serialize writes. When depth exceeds 7, m_Target
            /// is not read and keeps whatever value it already had.
            /// </summary>
            public virtual void Unity_Deserialize(int depth, bool cloningObject)
            {
                m_ParamName = UnityEngine.Serialization.SerializedStateReader.Instance.ReadString();
                if (depth <= 7)
                    m_Target = UnityEngine.Serialization.SerializedStateReader.Instance.ReadUnityEngineObject() as UnityEngine.Object;
                m_FieldPath = UnityEngine.Serialization.SerializedStateReader.Instance.ReadString();
                m_TypeString = UnityEngine.Serialization.SerializedStateReader.Instance.ReadString();
                m_DoStatic = UnityEngine.Serialization.SerializedStateReader.Instance.ReadBoolean();
                UnityEngine.Serialization.SerializedStateReader.Instance.Align();
                m_StaticString = UnityEngine.Serialization.SerializedStateReader.Instance.ReadString();
            }

            public virtual void Unity_RemapPPtrs(int depth, bool cloningObject)
            {
                // ReferenceEquals tests for a null reference directly, bypassing any equality
                // operator the Object type may define, so only a missing reference skips the
                // remapper.
                if (ReferenceEquals(m_Target, null)) return;
                // Replaces the target with the instance the remapper maps it to; the as-cast
                // leaves null if the result is not an Object.
                m_Target = UnityEngine.Serialization.PPtrRemapper.Instance.GetNewInstanceToReplaceOldInstance(m_Target) as UnityEngine.Object;
            }

            /// <summary>
            /// Uses the same order and depth rule as Unity_Serialize, but tags each value with a
            /// pointer into the shared SerializedData.Payload buffer at a fixed offset. The fixed
            /// statement pins the buffer so these pointers stay valid during the calls.
            /// Unity_NamedDeserialize must use the same offset for each member.
            /// </summary>
            public virtual unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
            {
                fixed (byte* ptr = UnityEngine.Internal.SerializedData.Payload)
                {
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteString(m_ParamName, (IntPtr)(ptr + 337));
                    if (depth <= 7)
                        UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteUnityEngineObject(m_Target, (IntPtr)(ptr + 129));
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteString(m_FieldPath, (IntPtr)(ptr + 349));
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteString(m_TypeString, (IntPtr)(ptr + 361));
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteBoolean(m_DoStatic, (IntPtr)(ptr + 374));
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.Align();
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteString(m_StaticString, (IntPtr)(ptr + 385));
                }
            }

            public virtual unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
            {
                fixed (byte* ptr = UnityEngine.Internal.SerializedData.Payload)
                {
                    m_ParamName = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadString((IntPtr)(ptr + 337));
                    if (depth <= 7)
                        m_Target = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadUnityEngineObject((IntPtr)(ptr + 129)) as UnityEngine.Object;
                    m_FieldPath = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadString((IntPtr)(ptr + 349));
                    m_TypeString = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadString((IntPtr)(ptr + 361));
                    m_DoStatic = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadBoolean((IntPtr)(ptr + 374));
                    UnityEngine.Serialization.SerializedNamedStateReader.Instance.Align();
                    m_StaticString = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadString((IntPtr)(ptr + 385));
                }
            }

            /// <summary>
            /// Turns a GC handle value from native code back into the managed instance; the cast
            /// throws if the handle holds an object of another type.
            /// </summary>
            private static FieldWithTarget FromHandle(long instance)
            {
                return (FieldWithTarget)WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            }

            /// <summary>
            /// The first argument slot holds a pointer to a UTF-16 string, which is copied into a
            /// managed string.
            /// </summary>
            private static unsafe string ReadStringArg(long* args)
            {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(*(IntPtr*)args);
            }

            /// <summary>
            /// Getters ignore args and return a GC handle for the property value, so native code
            /// can hold on to it.
            /// </summary>
            public static unsafe long GetDoStatic(long instance, long* args)
            {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(FromHandle(instance).doStatic);
            }

            public static unsafe long GetFieldPath(long instance, long* args)
            {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(FromHandle(instance).fieldPath);
            }

            public static unsafe long GetParamName(long instance, long* args)
            {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(FromHandle(instance).paramName);
            }

            public static unsafe long GetStaticString(long instance, long* args)
            {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(FromHandle(instance).staticString);
            }

            public static unsafe long GetTarget(long instance, long* args)
            {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(FromHandle(instance).target);
            }

            public static unsafe long GetTypeString(long instance, long* args)
            {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(FromHandle(instance).typeString);
            }

            /// <summary>
            /// Runs GetValue and hands back a handle to its result: the static string, the object
            /// at the end of the path, or null.
            /// </summary>
            public static unsafe long InvokeGetValue(long instance, long* args)
            {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(FromHandle(instance).GetValue());
            }

            /// <summary>
            /// A bool argument arrives as a byte in the first slot, and any nonzero value counts as
            /// true. Setters return -1 because they have no result.
            /// </summary>
            public static unsafe long SetDoStatic(long instance, long* args)
            {
                FromHandle(instance).doStatic = *(sbyte*)args != 0;
                return -1L;
            }

            public static unsafe long SetFieldPath(long instance, long* args)
            {
                FromHandle(instance).fieldPath = ReadStringArg(args);
                return -1L;
            }

            public static unsafe long SetParamName(long instance, long* args)
            {
                FromHandle(instance).paramName = ReadStringArg(args);
                return -1L;
            }

            public static unsafe long SetStaticString(long instance, long* args)
            {
                FromHandle(instance).staticString = ReadStringArg(args);
                return -1L;
            }

            public static unsafe long SetTarget(long instance, long* args)
            {
                // The target argument is itself a GC handle, which is resolved and cast to Object
                // before assignment.
                FromHandle(instance).target = (Object)WinRTBridge.GCHandledObjects.GCHandleToObject(*args);
                return -1L;
            }

            public static unsafe long SetTypeString(long instance, long* args)
            {
                FromHandle(instance).typeString = ReadStringArg(args);
                return -1L;
            }

            /// <summary>
            /// Reads depth as an int from the first 8-byte slot and cloningObject from the first
            /// byte of the second slot; args + 1 advances by one long.
            /// </summary>
            public static unsafe long InvokeUnityDeserialize(long instance, long* args)
            {
                FromHandle(instance).Unity_Deserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
                return -1L;
            }

            public static unsafe long InvokeUnityNamedDeserialize(long instance, long* args)
            {
                FromHandle(instance).Unity_NamedDeserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
                return -1L;
            }

            public static unsafe long InvokeUnityNamedSerialize(long instance, long* args)
            {
                FromHandle(instance).Unity_NamedSerialize(*(int*)args, *(sbyte*)(args + 1) != 0);
                return -1L;
            }

            public static unsafe long InvokeUnityRemapPPtrs(long instance, long* args)
            {
                FromHandle(instance).Unity_RemapPPtrs(*(int*)args, *(sbyte*)(args + 1) != 0);
                return -1L;
            }

            public static unsafe long InvokeUnitySerialize(long instance, long* args)
            {
                FromHandle(instance).Unity_Serialize(*(int*)args, *(sbyte*)(args + 1) != 0);
                return -1L;
            }
        }

        public const int kMaxParams = 10;

        /// <summary>
        /// Parameter list. It may be null, in which case it serializes as an empty sequence and
        /// comes back as an empty list.
        /// </summary>
        [SerializeField]
        protected internal List<FieldWithTarget> m_Fields;

        public TrackableProperty()
        {
        }

        protected internal TrackableProperty(UIntPtr dummy)
        {
        }

        protected internal unsafe TrackableProperty(UIntPtr dummy, long* args) : this(dummy)
        {
        }

        public List<FieldWithTarget> fields { get { return m_Fields; } set { m_Fields = value; } }


        /// <summary>
        /// Order-sensitive hash over parameter names only. With names hashing to h1 and h2 the
        /// result is (17*23 + h1)*23 + h2, so swapping the two entries changes it, while changing a
        /// target or path does not. The arithmetic wraps in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            int retVal = 17;

            foreach (FieldWithTarget field in m_Fields)
            {
                retVal = retVal * 23 + field.paramName.GetHashCode();
            }

            return retVal;
        }

        public virtual void Unity_Serialize(int depth, bool cloningObject)
        {
            // Past depth 7 nothing is written. Unity_Deserialize stops at the same depth, so the
            // stream stays aligned.
            if (depth > 7)
                return;
            if (m_Fields == null)
            {
                UnityEngine.Serialization.SerializedStateWriter.Instance.WriteInt32(0);
                return;
            }
            // The count is written first so the reader can size the list. Null entries are written
            // as a default FieldWithTarget so the number of records equals the count.
            UnityEngine.Serialization.SerializedStateWriter.Instance.WriteInt32(m_Fields.Count);
            for (var i = 0; i < m_Fields.Count; i++)
            {
                (m_Fields[i] != null ? m_Fields[i] : new FieldWithTarget()).Unity_Serialize(depth + 1, cloningObject);
            }
        }

        public virtual void Unity_Deserialize(int depth, bool cloningObject)
        {
            if (depth > 7)
                return;
            // Always builds a new list, replacing any existing one. Null entries that were written
            // as defaults come back as default objects, not as null.
            var size = UnityEngine.Serialization.SerializedStateReader.Instance.ReadInt32();
            m_Fields = new List<FieldWithTarget>(size);
            for (var i = 0; i < size; i++)
            {
                FieldWithTarget value = new FieldWithTarget();
                value.Unity_Deserialize(depth + 1, cloningObject);
                m_Fields.Add(value);
            }
        }

        /// <summary>
        /// Walks only the existing entries and skips null ones; nothing is created.
        /// </summary>
        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
            if (depth > 7)
                return;
            if (m_Fields == null)
                return;
            for (var i = 0; i < m_Fields.Count; i++)
            {
                FieldWithTarget item = m_Fields[i];
                if (item != null)
                    item.Unity_RemapPPtrs(depth + 1, cloningObject);
            }
        }

        public virtual unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            fixed (byte* ptr = UnityEngine.Internal.SerializedData.Payload)
            {
                if (depth > 7)
                    return;
                if (m_Fields == null)
                {
                    // A null list is written as an empty sequence group that is closed at once,
                    // matching what the reader expects for zero entries.
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.BeginSequenceGroup((IntPtr)(ptr + 400), 0);
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                    return;
                }
                // Each entry sits in its own unnamed meta group inside the sequence; the
                // EndMetaGroup after the loop closes the sequence group itself.
                UnityEngine.Serialization.SerializedNamedStateWriter.Instance.BeginSequenceGroup((IntPtr)(ptr + 400), m_Fields.Count);
                for (var i = 0; i < m_Fields.Count; i++)
                {
                    FieldWithTarget item = m_Fields[i] != null ? m_Fields[i] : new FieldWithTarget();
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.BeginMetaGroup(IntPtr.Zero);
                    item.Unity_NamedSerialize(depth + 1, cloningObject);
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                }
                UnityEngine.Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
            }
        }

        public virtual unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* ptr = UnityEngine.Internal.SerializedData.Payload)
            {
                if (depth > 7)
                    return;
                // BeginSequenceGroup returns the entry count, and each entry is read inside the
                // same unnamed meta group layout the writer used.
                var size = UnityEngine.Serialization.SerializedNamedStateReader.Instance.BeginSequenceGroup((IntPtr)(ptr + 400));
                m_Fields = new List<FieldWithTarget>(size);
                for (var i = 0; i < size; i++)
                {
                    FieldWithTarget value;
                    UnityEngine.Serialization.SerializedNamedStateReader.Instance.BeginMetaGroup(IntPtr.Zero);
                    (value = new FieldWithTarget()).Unity_NamedDeserialize(depth + 1, cloningObject);
                    UnityEngine.Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
                    m_Fields.Add(value);
                }
                UnityEngine.Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
            }
        }

        /// <summary>
        /// Native accessors below mirror those of FieldWithTarget: resolve the handle, act, then
        /// return a handle or -1.
        /// </summary>
        private static TrackableProperty FromHandle(long instance)
        {
            return (TrackableProperty)WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
        }

        public static unsafe long GetFields(long instance, long* args)
        {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(FromHandle(instance).fields);
        }

        /// <summary>
        /// Exposes GetHashCode, so the result depends only on the parameter names and their order.
        /// </summary>
        public static unsafe long ComputeFieldsHash(long instance, long* args)
        {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(FromHandle(instance).GetHashCode());
        }

        public static unsafe long SetFields(long instance, long* args)
        {
            // The new list arrives as a GC handle in the first argument slot.
            FromHandle(instance).fields = (List<FieldWithTarget>)WinRTBridge.GCHandledObjects.GCHandleToObject(*args);
            return -1L;
        }

        public static unsafe long InvokeUnityDeserialize(long instance, long* args)
        {
            FromHandle(instance).Unity_Deserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityNamedDeserialize(long instance, long* args)
        {
            FromHandle(instance).Unity_NamedDeserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityNamedSerialize(long instance, long* args)
        {
            FromHandle(instance).Unity_NamedSerialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityRemapPPtrs(long instance, long* args)
        {
            FromHandle(instance).Unity_RemapPPtrs(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnitySerialize(long instance, long* args)
        {
            FromHandle(instance).Unity_Serialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }
    }
}
