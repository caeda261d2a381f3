/*
 * Holds one named analytics parameter and moves it through the engine's serialization streams. The
 * parameter has a requirement level, group id, tooltip, name and a nested ValueProperty.
 * Unity_Serialize and Unity_Deserialize write and read the fields by position in one fixed order.
 * The named variants pass each value together with an offset into the shared
 * SerializedData.Payload buffer, and in both pairs writer and reader must keep the same order and
 * offsets. The nested value is visited only while depth is 7 or less, and the write and read
 * passes replace a null m_Value with a fresh ValueProperty, so serializing also fills it in.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;

namespace UnityEngine.Analytics
{
    [Serializable]
    public class AnalyticsEventParam : IUnitySerializable
    {
#pragma warning disable 169
#pragma warning disable 649
#pragma warning disable 67
        [SerializeField]
        protected internal String m_GroupID;
        [SerializeField]
        protected internal String m_Name;
        [SerializeField]
        protected internal ValueProperty m_Value;
        /// <summary>
        /// Starts as None; Unity_Serialize stores the enum as its int value, 0, 1 or 2.
        /// </summary>
        [SerializeField]
        protected internal RequirementType m_RequirementType = RequirementType.None;
        /// <summary>
        /// Defaults to an empty string rather than null, so a param built by either dummy
        /// constructor has a non-null tooltip until a read pass overwrites it.
        /// </summary>
        [SerializeField]
        protected internal string m_Tooltip = "";

#pragma warning restore 169
#pragma warning restore 649
#pragma warning restore 67
        /// <summary>
        /// Trimming turns "  score " into "score". A null name throws at Trim, and the other fields
        /// keep their initializers.
        /// </summary>
        public AnalyticsEventParam(String name)
        {
            m_Name = name.Trim();
        }

        public RequirementType requirementType { get { return m_RequirementType; } }
        /// <summary>
        /// The numbers are explicit because the int is what the stream stores; renumbering would
        /// change how stored data reads back.
        /// </summary>
        public enum RequirementType
        {
            None = 0,
            Required = 1,
            Optional = 2
        }

        public string groupID
        {
            get { return m_GroupID; }
        }

        public ValueProperty valueProperty
        {
            get { return m_Value; }
        }

        public string name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// Unwraps the nested ValueProperty's propertyValue, so the result is the object that
        /// property holds, not the ValueProperty itself, which valueProperty returns.
        /// </summary>
        public object value
        {
            get { return m_Value.propertyValue; }
        }

        /// <summary>
        /// Leaves every field at its initializer: m_RequirementType None, m_Tooltip empty, the rest
        /// null.
        /// </summary>
        protected internal AnalyticsEventParam(System.UIntPtr dummy) {}
        /// <summary>
        /// Ignores its argument. The list container calls it with null to get a blank param that
        /// Unity_Deserialize then fills, and to stand in for null entries when writing.
        /// </summary>
        public AnalyticsEventParam(IUnitySerializable self) {}   // IUnitySerializable constructor
        /// <summary>
        /// The four scalar fields are written at every depth; only m_Value is gated. At depth 8 the
        /// record ends after m_Name, and Unity_Deserialize at the same depth stops in the same
        /// place.
        /// </summary>
        public virtual void Unity_Serialize(int depth, bool cloningObject)
        {
            Serialization.SerializedStateWriter.Instance.WriteInt32(((int)m_RequirementType));
            Serialization.SerializedStateWriter.Instance.WriteString(m_GroupID);
            Serialization.SerializedStateWriter.Instance.WriteString(m_Tooltip);
            Serialization.SerializedStateWriter.Instance.WriteString(m_Name);
            if (depth <= 7)
            {
                // Writing a fresh ValueProperty instead of skipping keeps the record's shape
                // fixed, so a reader can always expect a value block here; the new instance stays
                // on this object.
                if (m_Value == null)
                    m_Value = new ValueProperty();
                m_Value.Unity_Serialize(depth + 1, cloningObject);
            }
        }
        public virtual void Unity_Deserialize(int depth, bool cloningObject)
        {
            // A stored int outside 0 to 2 still casts without error and gives an unnamed
            // RequirementType value.
            m_RequirementType = (AnalyticsEventParam.RequirementType)Serialization.SerializedStateReader.Instance.ReadInt32();
            m_GroupID = Serialization.SerializedStateReader.Instance.ReadString();
            m_Tooltip = Serialization.SerializedStateReader.Instance.ReadString();
            m_Name = Serialization.SerializedStateReader.Instance.ReadString();
            if (depth <= 7)
            {
                // An existing ValueProperty is reused and read into; one is created only when none
                // is there.
                if (m_Value == null)
                    m_Value = new ValueProperty();
                m_Value.Unity_Deserialize(depth + 1, cloningObject);
            }
        }
        /// <summary>
        /// Only the nested value is passed on, and unlike the other passes a null m_Value is
        /// skipped rather than created.
        /// </summary>
        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
            if (depth <= 7) if (m_Value != null) m_Value.Unity_RemapPPtrs(depth + 1, cloningObject);
        }
        public virtual unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            // Pins the shared Payload buffer so the offsets added below form fixed addresses while
            // the named writer runs.
            fixed (byte* cls_Name = &UnityEngine.Internal.SerializedData.Payload[0])
            {
                // Each offset must equal the one Unity_NamedDeserialize uses for the same field,
                // and the order of the four writes must match its reads.
                Serialization.SerializedNamedStateWriter.Instance.WriteInt32(((int)m_RequirementType), (System.IntPtr)cls_Name + 25);
                Serialization.SerializedNamedStateWriter.Instance.WriteString(m_GroupID, (System.IntPtr)cls_Name + 43);
                Serialization.SerializedNamedStateWriter.Instance.WriteString(m_Tooltip, (System.IntPtr)cls_Name + 53);
                Serialization.SerializedNamedStateWriter.Instance.WriteString(m_Name, (System.IntPtr)cls_Name + 63);
                if (depth <= 7)
                {
                    if (m_Value == null)
                        m_Value = new ValueProperty();
                    // The nested value gets its own meta group, so its fields are scoped under
                    // this entry instead of mixing with the four above.
                    Serialization.SerializedNamedStateWriter.Instance.BeginMetaGroup((System.IntPtr)cls_Name + 70);
                    m_Value.Unity_NamedSerialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                }
            }
        }
        public virtual unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* cls_Name = &UnityEngine.Internal.SerializedData.Payload[0])
            {
                m_RequirementType = (AnalyticsEventParam.RequirementType)Serialization.SerializedNamedStateReader.Instance.ReadInt32((System.IntPtr)cls_Name + 25);
                m_GroupID = Serialization.SerializedNamedStateReader.Instance.ReadString((System.IntPtr)cls_Name + 43);
                m_Tooltip = Serialization.SerializedNamedStateReader.Instance.ReadString((System.IntPtr)cls_Name + 53);
                m_Name = Serialization.SerializedNamedStateReader.Instance.ReadString((System.IntPtr)cls_Name + 63);
                if (depth <= 7)
                {
                    if (m_Value == null)
                        m_Value = new ValueProperty();
                    Serialization.SerializedNamedStateReader.Instance.BeginMetaGroup((System.IntPtr)cls_Name + 70);
                    m_Value.Unity_NamedDeserialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
                }
            }
        }

        /// <summary>
        /// Each bridge method turns the instance handle back into the object, reads or calls one
        /// member, and returns a new GC handle for the result.
        /// </summary>
        public static unsafe long GetGroupID(long instance, long* args)
        {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((AnalyticsEventParam)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).groupID);
        }

        public static unsafe long GetName(long instance, long* args)
        {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((AnalyticsEventParam)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).name);
        }

        /// <summary>
        /// The enum is boxed to an object so that a handle can be made for it.
        /// </summary>
        public static unsafe long GetRequirementType(long instance, long* args)
        {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((AnalyticsEventParam)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).requirementType);
        }

        public static unsafe long GetValue(long instance, long* args)
        {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((AnalyticsEventParam)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).value);
        }

        public static unsafe long GetValueProperty(long instance, long* args)
        {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((AnalyticsEventParam)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).valueProperty);
        }

        /// <summary>
        /// args points at 8-byte slots. The first holds the depth, read as an int, and the second
        /// holds the cloning flag, read as one byte where nonzero means true. The method returns -1
        /// because the called method has no result.
        /// </summary>
        public static unsafe long InvokeUnityDeserialize(long instance, long* args)
        {
            ((AnalyticsEventParam)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Deserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityNamedDeserialize(long instance, long* args)
        {
            ((AnalyticsEventParam)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedDeserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityNamedSerialize(long instance, long* args)
        {
            ((AnalyticsEventParam)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedSerialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityRemapPPtrs(long instance, long* args)
        {
            ((AnalyticsEventParam)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_RemapPPtrs(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnitySerialize(long instance, long* args)
        {
            ((AnalyticsEventParam)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Serialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }
    }
}
