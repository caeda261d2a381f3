using System;
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    /// <summary>
    /// The event a tracker sends: its name and its parameters, each sent under its own name with
    /// the value it holds at the time of sending.
    /// </summary>
    [Serializable]
    public class StandardEventPayload : IUnitySerializable
    {
        [SerializeField]
        protected internal string m_Name = "";
        [SerializeField]
        protected internal AnalyticsEventParamListContainer m_Parameters = new AnalyticsEventParamListContainer();

        public StandardEventPayload() {}
        protected internal StandardEventPayload(UIntPtr dummy) {}
        protected internal unsafe StandardEventPayload(UIntPtr dummy, long* args) : this(dummy) {}

        /// <summary>
        /// A parameter without a value (null or empty) is left out, unless it is required: then the
        /// event is not sent, the missing parameter is logged, and the result is InvalidData.
        /// Otherwise the result is the service's answer.
        /// </summary>
        public AnalyticsResult Send()
        {
            var eventData = new Dictionary<string, object>();
            foreach (AnalyticsEventParam parameter in m_Parameters.parameters)
            {
                object value = parameter.value;
                if (value == null || "".Equals(value))
                {
                    if (parameter.requirementType == AnalyticsEventParam.RequirementType.Required)
                    {
                        Debug.LogWarning("Analytics event " + m_Name + " not sent: required parameter " + parameter.name + " has no value");
                        return AnalyticsResult.InvalidData;
                    }
                    continue;
                }
                eventData[parameter.name] = value;
            }
            return AnalyticsService.SendEvent(m_Name, eventData);
        }

        /// <summary>
        /// Written as name, then the parameters, which are nested and so skipped past depth 7.
        /// Unity_Deserialize reads in the same order.
        /// </summary>
        public virtual void Unity_Serialize(int depth, bool cloningObject)
        {
            Serialization.SerializedStateWriter.Instance.WriteString(m_Name);
            if (depth <= 7)
            {
                if (m_Parameters == null)
                    m_Parameters = new AnalyticsEventParamListContainer();
                m_Parameters.Unity_Serialize(depth + 1, cloningObject);
            }
        }
        public virtual void Unity_Deserialize(int depth, bool cloningObject)
        {
            m_Name = Serialization.SerializedStateReader.Instance.ReadString();
            if (depth <= 7)
            {
                if (m_Parameters == null)
                    m_Parameters = new AnalyticsEventParamListContainer();
                m_Parameters.Unity_Deserialize(depth + 1, cloningObject);
            }
        }
        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
            if (depth <= 7) if (m_Parameters != null) m_Parameters.Unity_RemapPPtrs(depth + 1, cloningObject);
        }
        public virtual unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            // The offsets are shared with Unity_NamedDeserialize.
            fixed (byte* cls_Name = &UnityEngine.Internal.SerializedData.Payload[0])
            {
                Serialization.SerializedNamedStateWriter.Instance.WriteString(m_Name, (IntPtr)cls_Name + 63);
                if (depth <= 7)
                {
                    if (m_Parameters == null)
                        m_Parameters = new AnalyticsEventParamListContainer();
                    Serialization.SerializedNamedStateWriter.Instance.BeginMetaGroup((IntPtr)cls_Name + 78);
                    m_Parameters.Unity_NamedSerialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                }
            }
        }
        public virtual unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* cls_Name = &UnityEngine.Internal.SerializedData.Payload[0])
            {
                m_Name = Serialization.SerializedNamedStateReader.Instance.ReadString((IntPtr)cls_Name + 63);
                if (depth <= 7)
                {
                    if (m_Parameters == null)
                        m_Parameters = new AnalyticsEventParamListContainer();
                    Serialization.SerializedNamedStateReader.Instance.BeginMetaGroup((IntPtr)cls_Name + 78);
                    m_Parameters.Unity_NamedDeserialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
                }
            }
        }
    }
}
