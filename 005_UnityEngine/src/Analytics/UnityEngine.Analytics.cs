/*
 * Describes a value to read from a Unity object by a dotted member path, and carries that
 * description through Unity's serialization. TrackablePropertyBase holds the target object and the
 * path, and TrackableField adds the type names given at construction plus two type strings.
 * GetValue walks the path by reflection one segment at a time, trying a property and then a field.
 * The plain and named serialize methods write target, path, type-name list, m_Type and m_EnumType
 * in one fixed order, and their deserialize counterparts read them back in that same order.
 */
namespace UnityEngine.Analytics {
    [System.Serializable]
    public class TrackableField : TrackablePropertyBase, UnityEngine.IUnitySerializable {
        [UnityEngine.SerializeField]
        protected internal string[] m_ValidTypeNames;
        [UnityEngine.SerializeField]
        protected internal string m_Type;
        [UnityEngine.SerializeField]
        protected internal string m_EnumType;
        /// <summary>
        /// Stores each type's ToString form, so typeof(int) becomes "System.Int32". With a null or
        /// empty array, m_ValidTypeNames stays null, and serialization later writes that as an
        /// empty list.
        /// </summary>
        public TrackableField(params System.Type[] validTypes) {
            if (validTypes == null || validTypes.Length == 0) {
            } else {
                m_ValidTypeNames = new string[validTypes.Length];
                for (int index = 0; index < validTypes.Length; index++) {
                    m_ValidTypeNames[index] = validTypes[index].ToString();
                }
            }
        }
        /// <summary>
        /// Returns null when there is no target or no path, and otherwise the value reached at the
        /// end of the path.
        /// </summary>
        public object GetValue() {
            if (m_Target == null || string.IsNullOrEmpty(m_Path)) {
                return null;
            } else {
                object current = m_Target;
                // For a path "a.b", the first pass reads member a of m_Target and the second pass
                // reads member b of that result. The value left after the last segment is
                // returned.
                foreach (string part in m_Path.Split(new char[]{'.'})) {
                    // The property is tried first. If no property matches, the call on its null result
                    // throws a NullReferenceException, and the segment is read as a field instead.
                    // A getter that throws raises its own error.
                    try {
                        System.Reflection.PropertyInfo property = Unity.Partial.System.Type.GetProperty(current.GetType(), part);
                        current = property.GetValue(current, null);
                    } catch (System.NullReferenceException) {
                        System.Reflection.FieldInfo field = Unity.Partial.System.Type.GetField(current.GetType(), part);
                        current = field.GetValue(current);
                    }
                }
                return current;
            }
        }
        public TrackableField(UnityEngine.IUnitySerializable self) {
        }
        public virtual void Unity_Serialize(int depth, bool cloningObject) {
            // At depth above 7 the target and the type-name list are neither written here nor read
            // in Unity_Deserialize, so both sides stay aligned. The path and both type strings are
            // written at every depth.
            if (depth <= 7) UnityEngine.Serialization.SerializedStateWriter.Instance.WriteUnityEngineObject(m_Target);
            UnityEngine.Serialization.SerializedStateWriter.Instance.WriteString(m_Path);
            // A null list is written as count 0 with no entries. On reading, that count builds an
            // empty array, so null comes back as a zero-length array rather than null.
            if (depth <= 7) if (m_ValidTypeNames == null) UnityEngine.Serialization.SerializedStateWriter.Instance.WriteInt32(0); else {
                UnityEngine.Serialization.SerializedStateWriter.Instance.WriteInt32(m_ValidTypeNames.Length);
                for (int index = 0; index < m_ValidTypeNames.Length; index++) {
                    UnityEngine.Serialization.SerializedStateWriter.Instance.WriteString(m_ValidTypeNames[index]);
                }
            }
            UnityEngine.Serialization.SerializedStateWriter.Instance.WriteString(m_Type);
            UnityEngine.Serialization.SerializedStateWriter.Instance.WriteString(m_EnumType);
        }
        public virtual void Unity_Deserialize(int depth, bool cloningObject) {
            // Reads must follow the exact order in which Unity_Serialize writes. Reordering either
            // method shifts every later value onto the wrong field.
            if (depth <= 7) m_Target = UnityEngine.Serialization.SerializedStateReader.Instance.ReadUnityEngineObject() as UnityEngine.Object;
            m_Path = UnityEngine.Serialization.SerializedStateReader.Instance.ReadString();
            if (depth <= 7) {
                // The array length comes from the count written just before the strings
                // themselves.
                m_ValidTypeNames = new string[UnityEngine.Serialization.SerializedStateReader.Instance.ReadInt32()];
                for (int index = 0; index < m_ValidTypeNames.Length; index++) {
                    m_ValidTypeNames[index] = UnityEngine.Serialization.SerializedStateReader.Instance.ReadString();
                }
            }
            m_Type = UnityEngine.Serialization.SerializedStateReader.Instance.ReadString();
            m_EnumType = UnityEngine.Serialization.SerializedStateReader.Instance.ReadString();
        }
        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject) {
            // Casting to object checks the reference itself rather than UnityEngine.Object's
            // overloaded equality. A target that only compares equal to null under that overload
            // is still handed to the remapper.
            if ((object)m_Target != null) m_Target = UnityEngine.Serialization.PPtrRemapper.Instance.GetNewInstanceToReplaceOldInstance(m_Target) as UnityEngine.Object;
        }
        public virtual unsafe void Unity_NamedSerialize(int depth, bool cloningObject) {
            // The payload array is pinned so the addresses built from it stay valid while the
            // writer uses them. Each offset supplies the name passed along with one field.
            fixed (byte* names = &UnityEngine.Internal.SerializedData.Payload[0]) {
                if (depth <= 7) UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteUnityEngineObject(m_Target, (nint)(names + 129));
                UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteString(m_Path, (nint)(names + 138));
                // As in Unity_Serialize, a null list becomes an empty sequence group. Each group
                // is closed with EndMetaGroup so that the next field is written outside it.
                if (depth <= 7) if (m_ValidTypeNames == null) {
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.BeginSequenceGroup((nint)(names + 145), 0);
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                } else {
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.BeginSequenceGroup((nint)(names + 145), m_ValidTypeNames.Length);
                    for (int index = 0; index < m_ValidTypeNames.Length; index++) {
                        // List elements pass a zero address instead of an offset into the payload.
                        UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteString(m_ValidTypeNames[index], (nint)0);
                    }
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                }
                UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteString(m_Type, (nint)(names + 162));
                UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteString(m_EnumType, (nint)(names + 169));
                return;
            }
        }
        public virtual unsafe void Unity_NamedDeserialize(int depth, bool cloningObject) {
            fixed (byte* names = &UnityEngine.Internal.SerializedData.Payload[0]) {
                if (depth <= 7) m_Target = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadUnityEngineObject((nint)(names + 129)) as UnityEngine.Object;
                m_Path = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadString((nint)(names + 138));
                if (depth <= 7) {
                    // BeginSequenceGroup returns the element count that sizes the array.
                    // EndMetaGroup must follow the elements before m_Type is read.
                    m_ValidTypeNames = new string[UnityEngine.Serialization.SerializedNamedStateReader.Instance.BeginSequenceGroup((nint)(names + 145))];
                    for (int index = 0; index < m_ValidTypeNames.Length; index++) {
                        m_ValidTypeNames[index] = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadString((nint)0);
                    }
                    UnityEngine.Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
                }
                m_Type = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadString((nint)(names + 162));
                m_EnumType = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadString((nint)(names + 169));
                return;
            }
        }
        protected internal TrackableField(nuint handle) : base(handle) {
        }
        /// <summary>
        /// Native callers pass a GC handle as instance. It is turned back into the TrackableField,
        /// and the returned value is wrapped in a new handle.
        /// </summary>
        public static unsafe long InvokeGetValue(long instance, long* args) => WinRTBridge.GCHandledObjects.ObjectToGCHandle(((TrackableField)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).GetValue());
        /// <summary>
        /// args points to 64-bit slots: the first supplies the depth as an int, and the first byte
        /// of the second is read as the cloningObject flag. The call returns nothing, so -1 is
        /// reported. The four Invoke methods below follow the same pattern.
        /// </summary>
        public static unsafe long InvokeUnityDeserialize(long instance, long* args) {
            ((TrackableField)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Deserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }
        public static unsafe long InvokeUnityNamedDeserialize(long instance, long* args) {
            ((TrackableField)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedDeserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }
        public static unsafe long InvokeUnityNamedSerialize(long instance, long* args) {
            ((TrackableField)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedSerialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }
        public static unsafe long InvokeUnityRemapPPtrs(long instance, long* args) {
            ((TrackableField)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_RemapPPtrs(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }
        public static unsafe long InvokeUnitySerialize(long instance, long* args) {
            ((TrackableField)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Serialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }
    }
    [System.Serializable]
    public abstract class TrackablePropertyBase {
        [UnityEngine.SerializeField]
        protected UnityEngine.Object m_Target;
        [UnityEngine.SerializeField]
        protected string m_Path;
        protected TrackablePropertyBase() {
        }
        /// <summary>
        /// The handle is not used here or in TrackableField's handle constructor, so both leave
        /// every field unset.
        /// </summary>
        protected internal TrackablePropertyBase(nuint handle) {
        }
    }
}
