/*
 * Stores an array of StyleSelector objects together with a specificity, a StyleRule reference and
 * a rule index, and moves this data through Unity's serialization hooks and a handle-based bridge.
 * Unity_Serialize and Unity_Deserialize handle the fields in a fixed order: specificity, then the
 * selector array (only while depth is at most 7), then ruleIndex. The named variants keep the same
 * order and label each value with an offset into the pinned SerializationBuffer.NamedStateBuffer.
 * m_Rule is in none of these streams, so it changes only through the rule property or the bridge.
 * The static Get/Set, Read/Write and Invoke methods let callers that hold a long GC handle reach
 * the fields, properties and serialization methods.
 */
using System;
using System.Linq;
using UnityEngine.Bindings;
using UnityEngine.Internal;
using UnityEngine.Serialization;
using WinRTBridge;

namespace UnityEngine.StyleSheets
{
    [Serializable]
    [VisibleToOtherModules("UnityEngine.UIElementsModule")]
    public class StyleComplexSelector : IUnitySerializable
    {
        /// <summary>
        /// Both serializers write this value first, and both readers expect it first.
        /// </summary>
        [SerializeField]
        protected internal int m_Specificity;

        /// <summary>
        /// Not marked [SerializeField] and not written by any Unity_* method here, so
        /// deserialization leaves it as it was (null on a freshly constructed object).
        /// </summary>
        protected StyleRule m_Rule;

        /// <summary>
        /// May be null; the serializers write a null array as a count of 0, so it deserializes as
        /// an empty array rather than null.
        /// </summary>
        [SerializeField]
        protected internal StyleSelector[] m_Selectors;

        /// <summary>
        /// Written last in both streams, after the depth-gated array, so it is read even when the
        /// array is skipped.
        /// </summary>
        [VisibleToOtherModules("UnityEngine.UIElementsModule")]
        [SerializeField]
        protected internal int ruleIndex;

        public int specificity
        {
            get { return m_Specificity; }
            internal set { m_Specificity = value; }
        }

        public StyleRule rule
        {
            get { return m_Rule; }
            internal set { m_Rule = value; }
        }

        /// <summary>
        /// True only for exactly one selector; two selectors or an empty array give false.
        /// </summary>
        public bool isSimple
        {
            get { return selectors.Length == 1; }
        }

        public StyleSelector[] selectors
        {
            get { return m_Selectors; }
            [VisibleToOtherModules("UnityEngine.UIElementsModule")]
            internal set { m_Selectors = value; }
        }

        /// <summary>
        /// Joins each selector's own text with ", " inside brackets, so two selectors render as
        /// "[a, b]" and an empty array renders as "[]".
        /// </summary>
        public override string ToString()
        {
            return $"[{string.Join(", ", m_Selectors.Select(x => x.ToString()).ToArray())}]";
        }

        public StyleComplexSelector()
        {
        }

        /// <summary>
        /// Ignores its argument and sets nothing, so every field keeps its default.
        /// </summary>
        protected internal StyleComplexSelector(UIntPtr dummy)
        {
        }

        /// <summary>
        /// The write order must match Unity_Deserialize exactly; any reordering makes every later
        /// field read from the wrong position.
        /// </summary>
        public virtual void Unity_Serialize(int depth, bool cloningObject)
        {
            SerializedStateWriter.Instance.WriteInt32(m_Specificity);
            // At depth 8 or more the whole array, count included, is omitted, and the reader
            // applies the same test so the stream stays aligned; called at depth 7, the array is
            // written and each selector is serialized at depth 8.
            if (depth <= 7)
            {
                if (m_Selectors == null)
                {
                    SerializedStateWriter.Instance.WriteInt32(0);
                }
                else
                {
                    SerializedStateWriter.Instance.WriteInt32(m_Selectors.Length);
                    // Null elements are replaced by a new StyleSelector, so the number of entries
                    // written always equals the count just written.
                    for (int i = 0; i < m_Selectors.Length; i++)
                    {
                        (m_Selectors[i] != null ? m_Selectors[i] : new StyleSelector()).Unity_Serialize(depth + 1, cloningObject);
                    }
                }
            }
            SerializedStateWriter.Instance.WriteInt32(ruleIndex);
        }

        /// <summary>
        /// Reads in the write order and builds a new array filled with new StyleSelector objects;
        /// at depth above 7 m_Selectors is left untouched and only specificity and ruleIndex
        /// change.
        /// </summary>
        public virtual void Unity_Deserialize(int depth, bool cloningObject)
        {
            m_Specificity = SerializedStateReader.Instance.ReadInt32();
            if (depth <= 7)
            {
                // The stored count sizes the new array; a count of 0 yields an empty array.
                m_Selectors = new StyleSelector[SerializedStateReader.Instance.ReadInt32()];
                for (int i = 0; i < m_Selectors.Length; i++)
                {
                    m_Selectors[i] = new StyleSelector();
                    m_Selectors[i].Unity_Deserialize(depth + 1, cloningObject);
                }
            }
            ruleIndex = SerializedStateReader.Instance.ReadInt32();
        }

        /// <summary>
        /// Forwards to each non-null selector at depth+1 under the same depth gate; m_Rule is not
        /// visited.
        /// </summary>
        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
            if (depth <= 7 && m_Selectors != null)
            {
                for (int i = 0; i < m_Selectors.Length; i++)
                {
                    if (m_Selectors[i] != null)
                    {
                        m_Selectors[i].Unity_RemapPPtrs(depth + 1, cloningObject);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the order of Unity_Serialize; the buffer is pinned with fixed so the label
        /// pointers stay valid during the writes, and the offsets must equal those in
        /// Unity_NamedDeserialize.
        /// </summary>
        public virtual unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            fixed (byte* names = &SerializationBuffer.NamedStateBuffer[0])
            {
                SerializedNamedStateWriter.Instance.WriteInt32(m_Specificity, (IntPtr)names);
                if (depth <= 7)
                {
                    if (m_Selectors == null)
                    {
                        // A null array becomes an empty sequence group, which still needs its
                        // closing EndMetaGroup.
                        SerializedNamedStateWriter.Instance.BeginSequenceGroup((IntPtr)(names + 14), 0);
                        SerializedNamedStateWriter.Instance.EndMetaGroup();
                    }
                    else
                    {
                        SerializedNamedStateWriter.Instance.BeginSequenceGroup((IntPtr)(names + 14), m_Selectors.Length);
                        for (int i = 0; i < m_Selectors.Length; i++)
                        {
                            StyleSelector selector = m_Selectors[i] != null ? m_Selectors[i] : new StyleSelector();
                            // Each element gets its own unlabelled meta group, closed before the
                            // next one, which mirrors the reads in Unity_NamedDeserialize.
                            SerializedNamedStateWriter.Instance.BeginMetaGroup(IntPtr.Zero);
                            selector.Unity_NamedSerialize(depth + 1, cloningObject);
                            SerializedNamedStateWriter.Instance.EndMetaGroup();
                        }
                        SerializedNamedStateWriter.Instance.EndMetaGroup();
                    }
                }
                SerializedNamedStateWriter.Instance.WriteInt32(ruleIndex, (IntPtr)(names + 26));
            }
        }

        /// <summary>
        /// BeginSequenceGroup returns the element count that sizes the array; the sequence is
        /// closed with EndMetaGroup before ruleIndex is read.
        /// </summary>
        public virtual unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* names = &SerializationBuffer.NamedStateBuffer[0])
            {
                m_Specificity = SerializedNamedStateReader.Instance.ReadInt32((IntPtr)names);
                if (depth <= 7)
                {
                    m_Selectors = new StyleSelector[SerializedNamedStateReader.Instance.BeginSequenceGroup((IntPtr)(names + 14))];
                    for (int i = 0; i < m_Selectors.Length; i++)
                    {
                        m_Selectors[i] = new StyleSelector();
                        SerializedNamedStateReader.Instance.BeginMetaGroup(IntPtr.Zero);
                        m_Selectors[i].Unity_NamedDeserialize(depth + 1, cloningObject);
                        SerializedNamedStateReader.Instance.EndMetaGroup();
                    }
                    SerializedNamedStateReader.Instance.EndMetaGroup();
                }
                ruleIndex = SerializedNamedStateReader.Instance.ReadInt32((IntPtr)(names + 26));
            }
        }

        /// <summary>
        /// These static accessors receive the instance as object and cast it, so passing any other
        /// type throws InvalidCastException.
        /// </summary>
        public static int GetSpecificityField(object instance)
        {
            return ((StyleComplexSelector)instance).m_Specificity;
        }

        public static void SetSpecificityField(object instance, int value)
        {
            ((StyleComplexSelector)instance).m_Specificity = value;
        }

        /// <summary>
        /// References cross the bridge as long GC handles: m_Rule is converted to a handle here and
        /// converted back in SetRuleField.
        /// </summary>
        public static long GetRuleField(object instance)
        {
            return GCHandledObjects.ObjectToGCHandle(((StyleComplexSelector)instance).m_Rule);
        }

        public static void SetRuleField(object instance, long value)
        {
            ((StyleComplexSelector)instance).m_Rule = (StyleRule)GCHandledObjects.GCHandleToObject(value);
        }

        /// <summary>
        /// Arrays go out through ArrayToGCHandle and come back through GCHandleToPinnedArrayObject.
        /// </summary>
        public static long GetSelectorsField(object instance)
        {
            return GCHandledObjects.ArrayToGCHandle(((StyleComplexSelector)instance).m_Selectors);
        }

        public static void SetSelectorsField(object instance, long value)
        {
            ((StyleComplexSelector)instance).m_Selectors = (StyleSelector[])GCHandledObjects.GCHandleToPinnedArrayObject(value);
        }

        public static int GetRuleIndexField(object instance)
        {
            return ((StyleComplexSelector)instance).ruleIndex;
        }

        public static void SetRuleIndexField(object instance, int value)
        {
            ((StyleComplexSelector)instance).ruleIndex = value;
        }

        /// <summary>
        /// Each Read entry point resolves the instance handle, reads the property and returns the
        /// result wrapped in a new GC handle; args is not used.
        /// </summary>
        public static unsafe long ReadIsSimple(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((StyleComplexSelector)GCHandledObjects.GCHandleToObject(instance)).isSimple);
        }

        public static unsafe long ReadRule(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((StyleComplexSelector)GCHandledObjects.GCHandleToObject(instance)).rule);
        }

        public static unsafe long ReadSelectors(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((StyleComplexSelector)GCHandledObjects.GCHandleToObject(instance)).selectors);
        }

        public static unsafe long ReadSpecificity(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((StyleComplexSelector)GCHandledObjects.GCHandleToObject(instance)).specificity);
        }

        /// <summary>
        /// Each Write entry point takes the new value from the first args slot and returns -1,
        /// since it has no result.
        /// </summary>
        public static unsafe long WriteRule(long instance, long* args)
        {
            ((StyleComplexSelector)GCHandledObjects.GCHandleToObject(instance)).rule = (StyleRule)GCHandledObjects.GCHandleToObject(*args);
            return -1L;
        }

        public static unsafe long WriteSelectors(long instance, long* args)
        {
            ((StyleComplexSelector)GCHandledObjects.GCHandleToObject(instance)).selectors = (StyleSelector[])GCHandledObjects.GCHandleToPinnedArrayObject(*args);
            return -1L;
        }

        /// <summary>
        /// Specificity is read from the first args slot as a raw int, not as a handle as rule and
        /// selectors are.
        /// </summary>
        public static unsafe long WriteSpecificity(long instance, long* args)
        {
            ((StyleComplexSelector)GCHandledObjects.GCHandleToObject(instance)).specificity = *(int*)args;
            return -1L;
        }

        public static unsafe long ReadToString(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((StyleComplexSelector)GCHandledObjects.GCHandleToObject(instance)).ToString());
        }

        /// <summary>
        /// Each Invoke entry point reads depth as an int from the first slot and cloningObject as a
        /// nonzero byte in the second 8-byte slot, calls the matching Unity_* method and returns
        /// -1.
        /// </summary>
        public static unsafe long InvokeComplexSelectorDeserialize(long instance, long* args)
        {
            ((StyleComplexSelector)GCHandledObjects.GCHandleToObject(instance)).Unity_Deserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeComplexSelectorNamedDeserialize(long instance, long* args)
        {
            ((StyleComplexSelector)GCHandledObjects.GCHandleToObject(instance)).Unity_NamedDeserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeComplexSelectorNamedSerialize(long instance, long* args)
        {
            ((StyleComplexSelector)GCHandledObjects.GCHandleToObject(instance)).Unity_NamedSerialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeComplexSelectorRemapPPtrs(long instance, long* args)
        {
            ((StyleComplexSelector)GCHandledObjects.GCHandleToObject(instance)).Unity_RemapPPtrs(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeComplexSelectorSerialize(long instance, long* args)
        {
            ((StyleComplexSelector)GCHandledObjects.GCHandleToObject(instance)).Unity_Serialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }
    }
}
