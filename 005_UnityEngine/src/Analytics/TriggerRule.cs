/*
 * Evaluates one analytics trigger condition and carries it through the engine's serialization.
 * Test reads the target value once and compares it with m_Value. For the range operators it also
 * compares it with m_Value2, using Compare, which prefers numeric order and falls back to ordinal
 * text. The three nested members serialize through their own methods one depth lower, and only
 * while depth is at most 7. The operator is always written, between the target and the values.
 */
using System;
using System.Globalization;

namespace UnityEngine.Analytics
{
    /// <summary>
    /// One condition of a trigger: the value its target field reads, compared by the operator with
    /// m_Value, or for the two IsBetween operators with the range m_Value to m_Value2.
    /// </summary>
    [Serializable]
    public class TriggerRule : IUnitySerializable
    {
        [SerializeField]
        protected internal TrackableField m_Target = new TrackableField();
        /// <summary>
        /// A new rule tests for equality until the operator is set or read.
        /// </summary>
        [SerializeField]
        protected internal TriggerOperator m_Operator = TriggerOperator.Equals;
        [SerializeField]
        protected internal ValueProperty m_Value = new ValueProperty();
        /// <summary>
        /// Read only by the range tests in Test; every other operator ignores it.
        /// </summary>
        [SerializeField]
        protected internal ValueProperty m_Value2 = new ValueProperty();

        public TriggerRule() {}
        protected internal TriggerRule(UIntPtr dummy) {}
        protected internal unsafe TriggerRule(UIntPtr dummy, long* args) : this(dummy) {}

        public bool Test()
        {
            // The target is read once and that one value is compared with both bounds, so a range
            // test sees a consistent value.
            object value = m_Target.GetValue();
            // m_Value is compared on every call, whatever the operator.
            int compared = Compare(value, m_Value.propertyValue);
            switch (m_Operator)
            {
                case TriggerOperator.Equals: return compared == 0;
                case TriggerOperator.DoesNotEqual: return compared != 0;
                case TriggerOperator.IsGreaterThan: return compared > 0;
                case TriggerOperator.IsGreaterThanOrEqualTo: return compared >= 0;
                case TriggerOperator.IsLessThan: return compared < 0;
                case TriggerOperator.IsLessThanOrEqualTo: return compared <= 0;
                // Strict at both ends, and the second Compare runs only if the first check holds.
                // Example with m_Value "1" and m_Value2 "10": a value of 5 passes (5 > 1 and 5 <
                // 10), while a value of 10 fails.
                case TriggerOperator.IsBetween: return compared > 0 && Compare(value, m_Value2.propertyValue) < 0;
                // Every operator not listed above lands here and tests inclusively, so with the
                // same bounds a value of 10 passes. The second comparison runs only when the first
                // holds.
                default: return compared >= 0 && Compare(value, m_Value2.propertyValue) <= 0;
            }
        }

        /// <summary>
        /// Values that both read as numbers compare as numbers; any others compare as their
        /// invariant texts, ordinally, with null as the empty text.
        /// </summary>
        static int Compare(object left, object right)
        {
            // The invariant culture keeps numbers such as 2.5 printed with a dot whatever the
            // user's locale, so they still parse below.
            string leftText = Convert.ToString(left, CultureInfo.InvariantCulture) ?? "";
            string rightText = Convert.ToString(right, CultureInfo.InvariantCulture) ?? "";
            double leftNumber, rightNumber;
            // Example: "10" against "9" compares as 10 > 9, while as text "10" would sort before
            // "9". NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
            // white space, so "1e3" equals "1000".
            if (double.TryParse(leftText, NumberStyles.Float, CultureInfo.InvariantCulture, out leftNumber) && double.TryParse(rightText, NumberStyles.Float, CultureInfo.InvariantCulture, out rightNumber))
                return leftNumber.CompareTo(rightNumber);
            // Ordinal comparison goes by character code and is case-sensitive, so "B" sorts before
            // "a". A value that parses against one that does not, such as "5" against "abc", also
            // lands here.
            return string.CompareOrdinal(leftText, rightText);
        }

        /// <summary>
        /// Written as target, operator, value, then second value; the nested members are skipped
        /// past depth 7. Unity_Deserialize reads in the same order.
        /// </summary>
        public virtual void Unity_Serialize(int depth, bool cloningObject)
        {
            // Each nested member has its own depth check, so past depth 7 only the operator is
            // written. Unity_Deserialize must be called with the same depth to read the same
            // fields.
            if (depth <= 7)
            {
                // A null member is replaced before writing, and the rule keeps the new object
                // afterwards.
                if (m_Target == null)
                    m_Target = new TrackableField();
                m_Target.Unity_Serialize(depth + 1, cloningObject);
            }
            Serialization.SerializedStateWriter.Instance.WriteInt32((int)m_Operator);
            if (depth <= 7)
            {
                if (m_Value == null)
                    m_Value = new ValueProperty();
                m_Value.Unity_Serialize(depth + 1, cloningObject);
            }
            if (depth <= 7)
            {
                if (m_Value2 == null)
                    m_Value2 = new ValueProperty();
                m_Value2.Unity_Serialize(depth + 1, cloningObject);
            }
        }
        public virtual void Unity_Deserialize(int depth, bool cloningObject)
        {
            if (depth <= 7)
            {
                if (m_Target == null)
                    m_Target = new TrackableField();
                m_Target.Unity_Deserialize(depth + 1, cloningObject);
            }
            // The int is cast back unchecked; an unknown operator then falls to the default arm of
            // Test.
            m_Operator = (TriggerOperator)Serialization.SerializedStateReader.Instance.ReadInt32();
            if (depth <= 7)
            {
                if (m_Value == null)
                    m_Value = new ValueProperty();
                m_Value.Unity_Deserialize(depth + 1, cloningObject);
            }
            if (depth <= 7)
            {
                if (m_Value2 == null)
                    m_Value2 = new ValueProperty();
                m_Value2.Unity_Deserialize(depth + 1, cloningObject);
            }
        }
        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
            // Members that are null are skipped, not created.
            if (depth <= 7) if (m_Target != null) m_Target.Unity_RemapPPtrs(depth + 1, cloningObject);
            if (depth <= 7) if (m_Value != null) m_Value.Unity_RemapPPtrs(depth + 1, cloningObject);
            if (depth <= 7) if (m_Value2 != null) m_Value2.Unity_RemapPPtrs(depth + 1, cloningObject);
        }
        public virtual unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            // The offsets are shared with Unity_NamedDeserialize.
            fixed (byte* cls_Name = &UnityEngine.Internal.SerializedData.Payload[0])
            {
                if (depth <= 7)
                {
                    if (m_Target == null)
                        m_Target = new TrackableField();
                    // Each nested member gets its own group at its own name offset, so the two
                    // value groups stay apart. The reader opens the same groups in the same order.
                    Serialization.SerializedNamedStateWriter.Instance.BeginMetaGroup((IntPtr)cls_Name + 129);
                    m_Target.Unity_NamedSerialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                }
                Serialization.SerializedNamedStateWriter.Instance.WriteInt32((int)m_Operator, (IntPtr)cls_Name + 212);
                if (depth <= 7)
                {
                    if (m_Value == null)
                        m_Value = new ValueProperty();
                    Serialization.SerializedNamedStateWriter.Instance.BeginMetaGroup((IntPtr)cls_Name + 70);
                    m_Value.Unity_NamedSerialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                }
                if (depth <= 7)
                {
                    if (m_Value2 == null)
                        m_Value2 = new ValueProperty();
                    Serialization.SerializedNamedStateWriter.Instance.BeginMetaGroup((IntPtr)cls_Name + 228);
                    m_Value2.Unity_NamedSerialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                }
            }
        }
        public virtual unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* cls_Name = &UnityEngine.Internal.SerializedData.Payload[0])
            {
                if (depth <= 7)
                {
                    if (m_Target == null)
                        m_Target = new TrackableField();
                    Serialization.SerializedNamedStateReader.Instance.BeginMetaGroup((IntPtr)cls_Name + 129);
                    m_Target.Unity_NamedDeserialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
                }
                m_Operator = (TriggerOperator)Serialization.SerializedNamedStateReader.Instance.ReadInt32((IntPtr)cls_Name + 212);
                if (depth <= 7)
                {
                    if (m_Value == null)
                        m_Value = new ValueProperty();
                    Serialization.SerializedNamedStateReader.Instance.BeginMetaGroup((IntPtr)cls_Name + 70);
                    m_Value.Unity_NamedDeserialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
                }
                if (depth <= 7)
                {
                    if (m_Value2 == null)
                        m_Value2 = new ValueProperty();
                    Serialization.SerializedNamedStateReader.Instance.BeginMetaGroup((IntPtr)cls_Name + 228);
                    m_Value2.Unity_NamedDeserialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
                }
            }
        }
    }
}
