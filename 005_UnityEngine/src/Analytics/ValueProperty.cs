/*
 * Resolves a rule or parameter value either from a fixed text or by reading a TrackableField, and
 * carries both through the engine's serialization. The property type picks the source each time
 * the value is read. Both sources are stored whatever the type. The nested m_Target serializes
 * through its own methods one depth lower, while depth is at most 7.
 */
using System;

namespace UnityEngine.Analytics
{
    /// <summary>
    /// Where a parameter or rule value comes from: a fixed text (Static), or the value that its
    /// TrackableField reads from a target along a dotted path (Dynamic).
    /// </summary>
    [Serializable]
    public class ValueProperty : IUnitySerializable
    {
        /// <summary>
        /// These numbers are what the stream holds, so renumbering them changes how saved data
        /// reads back.
        /// </summary>
        public enum PropertyType
        {
            Static = 0,
            Dynamic = 1
        }

        [SerializeField]
        protected internal PropertyType m_PropertyType = PropertyType.Static;
        [SerializeField]
        protected internal string m_FixedValue = "";
        /// <summary>
        /// Kept and serialized even when the value is Static, so switching the type back to Dynamic
        /// finds the target unchanged.
        /// </summary>
        [SerializeField]
        protected internal TrackableField m_Target = new TrackableField();

        public ValueProperty() {}
        protected internal ValueProperty(UIntPtr dummy) {}
        protected internal unsafe ValueProperty(UIntPtr dummy, long* args) : this(dummy) {}

        public object propertyValue
        {
            // Nothing is cached: a Dynamic value reads the target again on each access. Any type
            // other than Dynamic, including an unknown number read from a stream, returns the
            // fixed text, which starts empty.
            get { return m_PropertyType == PropertyType.Dynamic ? m_Target.GetValue() : m_FixedValue; }
        }

        /// <summary>
        /// Written as property type, fixed value, then the target, which is nested and so skipped
        /// past depth 7. Unity_Deserialize reads in the same order.
        /// </summary>
        public virtual void Unity_Serialize(int depth, bool cloningObject)
        {
            // Written in this order whatever the type; a Static value still writes its target
            // unless depth is past 7.
            Serialization.SerializedStateWriter.Instance.WriteInt32((int)m_PropertyType);
            Serialization.SerializedStateWriter.Instance.WriteString(m_FixedValue);
            if (depth <= 7)
            {
                if (m_Target == null)
                    m_Target = new TrackableField();
                m_Target.Unity_Serialize(depth + 1, cloningObject);
            }
        }
        public virtual void Unity_Deserialize(int depth, bool cloningObject)
        {
            // The type is cast from int without a range check.
            m_PropertyType = (PropertyType)Serialization.SerializedStateReader.Instance.ReadInt32();
            m_FixedValue = Serialization.SerializedStateReader.Instance.ReadString();
            if (depth <= 7)
            {
                if (m_Target == null)
                    m_Target = new TrackableField();
                m_Target.Unity_Deserialize(depth + 1, cloningObject);
            }
        }
        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
            // A null target is skipped rather than created.
            if (depth <= 7) if (m_Target != null) m_Target.Unity_RemapPPtrs(depth + 1, cloningObject);
        }
        public virtual unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            // The offsets are shared with Unity_NamedDeserialize.
            fixed (byte* cls_Name = &UnityEngine.Internal.SerializedData.Payload[0])
            {
                Serialization.SerializedNamedStateWriter.Instance.WriteInt32((int)m_PropertyType, (IntPtr)cls_Name + 180);
                Serialization.SerializedNamedStateWriter.Instance.WriteString(m_FixedValue, (IntPtr)cls_Name + 196);
                if (depth <= 7)
                {
                    if (m_Target == null)
                        m_Target = new TrackableField();
                    // The target's named fields go into their own group, opened and closed around
                    // the nested call; reading does the same.
                    Serialization.SerializedNamedStateWriter.Instance.BeginMetaGroup((IntPtr)cls_Name + 129);
                    m_Target.Unity_NamedSerialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                }
            }
        }
        public virtual unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* cls_Name = &UnityEngine.Internal.SerializedData.Payload[0])
            {
                m_PropertyType = (PropertyType)Serialization.SerializedNamedStateReader.Instance.ReadInt32((IntPtr)cls_Name + 180);
                m_FixedValue = Serialization.SerializedNamedStateReader.Instance.ReadString((IntPtr)cls_Name + 196);
                if (depth <= 7)
                {
                    if (m_Target == null)
                        m_Target = new TrackableField();
                    Serialization.SerializedNamedStateReader.Instance.BeginMetaGroup((IntPtr)cls_Name + 129);
                    m_Target.Unity_NamedDeserialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
                }
            }
        }
    }
}
