/*
 * Decides whether an analytics tracker's trigger fires, and carries that trigger's settings
 * through the engine's serialization. Test runs every rule in m_Rules and combines the pass count
 * according to m_TriggerBool. The four serializer methods walk the same fields in one order. They
 * write m_Rules through its own methods one depth lower, and only while depth is at most 7. The
 * positional and named pairs use different streams, so data written by one pair must be read by
 * the same pair.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    /// <summary>
    /// When a tracker sends: its trigger type, the lifecycle message or the timer settings, and the
    /// rules that must hold, combined by m_TriggerBool.
    /// </summary>
    [Serializable]
    public class EventTrigger : IUnitySerializable
    {
        [SerializeField]
        protected internal TriggerType m_Type;
        [SerializeField]
        protected internal TriggerLifecycleEvent m_LifecycleEvent;
        [SerializeField]
        protected internal TriggerBool m_TriggerBool;
        /// <summary>
        /// Set by the field initializer, which every constructor here runs (the pointer ones
        /// through this(dummy)), so a new trigger has a rule container before any deserialization.
        /// </summary>
        [SerializeField]
        protected internal TriggerListContainer m_Rules = new TriggerListContainer();
        [SerializeField]
        protected internal float m_InitTime;
        [SerializeField]
        protected internal float m_RepeatTime;
        [SerializeField]
        protected internal int m_Repetitions;

        public EventTrigger() {}
        protected internal EventTrigger(UIntPtr dummy) {}
        /// <summary>
        /// Chains to the pointer constructor; args is not read.
        /// </summary>
        protected internal unsafe EventTrigger(UIntPtr dummy, long* args) : this(dummy) {}

        public TriggerType triggerType { get { return m_Type; } }
        public TriggerLifecycleEvent lifecycleEvent { get { return m_LifecycleEvent; } }
        public float initTime { get { return m_InitTime; } }
        public float repeatTime { get { return m_RepeatTime; } }
        /// <summary>How many times a timer sends after its first send; 0 means without end.</summary>
        public int repetitions { get { return m_Repetitions; } }
        /// <summary>How many times the timer has sent; kept while running, not saved.</summary>
        public int repetitionCount { get; set; }

        /// <summary>
        /// All passes when every rule holds, Any when at least one does, None when none does. A
        /// trigger without rules always passes.
        /// </summary>
        public bool Test(GameObject gameObject)
        {
            List<TriggerRule> rules = m_Rules.rules;
            int passed = 0;
            foreach (TriggerRule rule in rules)
            {
                // Every rule is tested, even after the outcome is settled, so any work a rule's
                // Test does happens for all rules.
                if (rule.Test())
                    passed++;
            }
            // Example with three rules of which two pass: All gives false (2 is not 3), Any gives
            // true, None gives false.
            switch (m_TriggerBool)
            {
                case TriggerBool.Any: return passed > 0 || rules.Count == 0;
                case TriggerBool.None: return passed == 0;
                // Covers All and any other value cast from the stream.
                default: return passed == rules.Count;
            }
        }

        /// <summary>
        /// Written as type, lifecycle event, rule combination, rules (nested, so skipped past depth
        /// 7), init time, repeat time, then repetitions. Unity_Deserialize reads in the same order.
        /// </summary>
        public virtual void Unity_Serialize(int depth, bool cloningObject)
        {
            Serialization.SerializedStateWriter.Instance.WriteInt32((int)m_Type);
            Serialization.SerializedStateWriter.Instance.WriteInt32((int)m_LifecycleEvent);
            Serialization.SerializedStateWriter.Instance.WriteInt32((int)m_TriggerBool);
            // Called at depth 7, the rules are written with depth 8. Called at depth 8, they are
            // left out and the stream goes straight on to the floats. Unity_Deserialize must
            // therefore be called with the same depth to stay aligned.
            if (depth <= 7)
            {
                // Serializing a trigger whose m_Rules is null writes a new container and leaves it
                // in the field.
                if (m_Rules == null)
                    m_Rules = new TriggerListContainer();
                m_Rules.Unity_Serialize(depth + 1, cloningObject);
            }
            Serialization.SerializedStateWriter.Instance.WriteSingle(m_InitTime);
            Serialization.SerializedStateWriter.Instance.WriteSingle(m_RepeatTime);
            Serialization.SerializedStateWriter.Instance.WriteInt32(m_Repetitions);
        }
        public virtual void Unity_Deserialize(int depth, bool cloningObject)
        {
            // Enums are cast back from int without a range check, so an unknown number becomes an
            // unnamed enum value; Test treats an unknown m_TriggerBool as All.
            m_Type = (TriggerType)Serialization.SerializedStateReader.Instance.ReadInt32();
            m_LifecycleEvent = (TriggerLifecycleEvent)Serialization.SerializedStateReader.Instance.ReadInt32();
            m_TriggerBool = (TriggerBool)Serialization.SerializedStateReader.Instance.ReadInt32();
            // When this is skipped, m_Rules keeps whatever it held before the read.
            if (depth <= 7)
            {
                if (m_Rules == null)
                    m_Rules = new TriggerListContainer();
                m_Rules.Unity_Deserialize(depth + 1, cloningObject);
            }
            m_InitTime = Serialization.SerializedStateReader.Instance.ReadSingle();
            m_RepeatTime = Serialization.SerializedStateReader.Instance.ReadSingle();
            m_Repetitions = Serialization.SerializedStateReader.Instance.ReadInt32();
        }
        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
            // Only an existing container is visited; unlike the writers, this does not create one.
            if (depth <= 7) if (m_Rules != null) m_Rules.Unity_RemapPPtrs(depth + 1, cloningObject);
        }
        public virtual unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            // The offsets are shared with Unity_NamedDeserialize.
            fixed (byte* cls_Name = &UnityEngine.Internal.SerializedData.Payload[0])
            {
                Serialization.SerializedNamedStateWriter.Instance.WriteInt32((int)m_Type, (IntPtr)cls_Name + 162);
                Serialization.SerializedNamedStateWriter.Instance.WriteInt32((int)m_LifecycleEvent, (IntPtr)cls_Name + 244);
                Serialization.SerializedNamedStateWriter.Instance.WriteInt32((int)m_TriggerBool, (IntPtr)cls_Name + 264);
                if (depth <= 7)
                {
                    if (m_Rules == null)
                        m_Rules = new TriggerListContainer();
                    // The Begin and End calls bracket the rules' named fields. They are made only
                    // when depth allows, and in the same places in Unity_NamedDeserialize.
                    Serialization.SerializedNamedStateWriter.Instance.BeginMetaGroup((IntPtr)cls_Name + 409);
                    m_Rules.Unity_NamedSerialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                }
                // The floats follow the rules group here as in the positional stream, each at its
                // own offset.
                Serialization.SerializedNamedStateWriter.Instance.WriteSingle(m_InitTime, (IntPtr)cls_Name + 280);
                Serialization.SerializedNamedStateWriter.Instance.WriteSingle(m_RepeatTime, (IntPtr)cls_Name + 296);
                Serialization.SerializedNamedStateWriter.Instance.WriteInt32(m_Repetitions, (IntPtr)cls_Name + 312);
            }
        }
        public virtual unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* cls_Name = &UnityEngine.Internal.SerializedData.Payload[0])
            {
                m_Type = (TriggerType)Serialization.SerializedNamedStateReader.Instance.ReadInt32((IntPtr)cls_Name + 162);
                m_LifecycleEvent = (TriggerLifecycleEvent)Serialization.SerializedNamedStateReader.Instance.ReadInt32((IntPtr)cls_Name + 244);
                m_TriggerBool = (TriggerBool)Serialization.SerializedNamedStateReader.Instance.ReadInt32((IntPtr)cls_Name + 264);
                if (depth <= 7)
                {
                    if (m_Rules == null)
                        m_Rules = new TriggerListContainer();
                    Serialization.SerializedNamedStateReader.Instance.BeginMetaGroup((IntPtr)cls_Name + 409);
                    m_Rules.Unity_NamedDeserialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
                }
                m_InitTime = Serialization.SerializedNamedStateReader.Instance.ReadSingle((IntPtr)cls_Name + 280);
                m_RepeatTime = Serialization.SerializedNamedStateReader.Instance.ReadSingle((IntPtr)cls_Name + 296);
                m_Repetitions = Serialization.SerializedNamedStateReader.Instance.ReadInt32((IntPtr)cls_Name + 312);
            }
        }
    }
}
