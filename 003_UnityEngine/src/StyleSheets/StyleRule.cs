/*
 * Stores a rule's array of StyleProperty objects together with an integer line, and serializes
 * them through Unity's plain and named state streams. The properties are written first, only while
 * depth is at most 7, and line follows and is always written. The readers use this same order, so
 * writers and readers must change together. Static accessors and the Read/Write/Invoke entry
 * points expose the array, line and serialization methods to callers working with GC handles.
 */
using System;
using UnityEngine.Bindings;
using UnityEngine.Internal;
using UnityEngine.Serialization;
using WinRTBridge;

namespace UnityEngine.StyleSheets
{
    [Serializable]
    [VisibleToOtherModules("UnityEngine.UIElementsModule")]
    public class StyleRule : IUnitySerializable
    {
        /// <summary>
        /// A null array is written as a count of 0 and so deserializes as an empty array.
        /// </summary>
        [SerializeField]
        protected internal StyleProperty[] m_Properties;
        /// <summary>
        /// Written after the array even when depth skips the array, so it always round-trips.
        /// </summary>
        [SerializeField]
        protected internal int line;

        public StyleProperty[] properties
        {
            get { return m_Properties; }
            internal set { m_Properties = value; }
        }

        public StyleRule()
        {
        }

        /// <summary>
        /// Ignores its argument and sets nothing, so both fields stay at their defaults.
        /// </summary>
        protected internal StyleRule(UIntPtr dummy)
        {
        }

        /// <summary>
        /// Called at depth 0, this writes the count, then each property at depth 1 (its name, plus
        /// its values at depth 2), then line.
        /// </summary>
        public virtual void Unity_Serialize(int depth, bool cloningObject)
        {
            if (depth <= 7)
            {
                if (m_Properties == null)
                {
                    SerializedStateWriter.Instance.WriteInt32(0);
                }
                else
                {
                    SerializedStateWriter.Instance.WriteInt32(m_Properties.Length);
                    // Null entries are serialized as new StyleProperty objects, so the number of
                    // entries written matches the count.
                    for (int i = 0; i < m_Properties.Length; i++)
                    {
                        (m_Properties[i] != null ? m_Properties[i] : new StyleProperty()).Unity_Serialize(depth + 1, cloningObject);
                    }
                }
            }
            SerializedStateWriter.Instance.WriteInt32(line);
        }

        /// <summary>
        /// Creates a new StyleProperty for each stored entry; at depth above 7 m_Properties is left
        /// untouched and only line is read.
        /// </summary>
        public virtual void Unity_Deserialize(int depth, bool cloningObject)
        {
            if (depth <= 7)
            {
                m_Properties = new StyleProperty[SerializedStateReader.Instance.ReadInt32()];
                for (int i = 0; i < m_Properties.Length; i++)
                {
                    m_Properties[i] = new StyleProperty();
                    m_Properties[i].Unity_Deserialize(depth + 1, cloningObject);
                }
            }
            line = SerializedStateReader.Instance.ReadInt32();
        }

        /// <summary>
        /// Forwards to each non-null property at depth+1 under the same depth gate as
        /// serialization.
        /// </summary>
        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
            if (depth <= 7 && m_Properties != null)
            {
                for (int i = 0; i < m_Properties.Length; i++)
                {
                    if (m_Properties[i] != null)
                    {
                        m_Properties[i].Unity_RemapPPtrs(depth + 1, cloningObject);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same order as Unity_Serialize; the offsets into the pinned named-state buffer
        /// must equal those in Unity_NamedDeserialize.
        /// </summary>
        public virtual unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            fixed (byte* names = &SerializationBuffer.NamedStateBuffer[0])
            {
                if (depth <= 7)
                {
                    if (m_Properties == null)
                    {
                        // A null array becomes an empty sequence group, closed right away.
                        SerializedNamedStateWriter.Instance.BeginSequenceGroup((IntPtr)(names + 52), 0);
                        SerializedNamedStateWriter.Instance.EndMetaGroup();
                    }
                    else
                    {
                        SerializedNamedStateWriter.Instance.BeginSequenceGroup((IntPtr)(names + 52), m_Properties.Length);
                        for (int i = 0; i < m_Properties.Length; i++)
                        {
                            StyleProperty property = m_Properties[i] != null ? m_Properties[i] : new StyleProperty();
                            // Each property sits in its own unlabelled meta group, and the
                            // sequence is closed after the loop before line is written.
                            SerializedNamedStateWriter.Instance.BeginMetaGroup(IntPtr.Zero);
                            property.Unity_NamedSerialize(depth + 1, cloningObject);
                            SerializedNamedStateWriter.Instance.EndMetaGroup();
                        }
                        SerializedNamedStateWriter.Instance.EndMetaGroup();
                    }
                }
                SerializedNamedStateWriter.Instance.WriteInt32(line, (IntPtr)(names + 65));
            }
        }

        public virtual unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* names = &SerializationBuffer.NamedStateBuffer[0])
            {
                if (depth <= 7)
                {
                    // The count returned by BeginSequenceGroup sizes the array, and each entry is
                    // read inside its own meta group.
                    m_Properties = new StyleProperty[SerializedNamedStateReader.Instance.BeginSequenceGroup((IntPtr)(names + 52))];
                    for (int i = 0; i < m_Properties.Length; i++)
                    {
                        m_Properties[i] = new StyleProperty();
                        SerializedNamedStateReader.Instance.BeginMetaGroup(IntPtr.Zero);
                        m_Properties[i].Unity_NamedDeserialize(depth + 1, cloningObject);
                        SerializedNamedStateReader.Instance.EndMetaGroup();
                    }
                    SerializedNamedStateReader.Instance.EndMetaGroup();
                }
                line = SerializedNamedStateReader.Instance.ReadInt32((IntPtr)(names + 65));
            }
        }

        /// <summary>
        /// The array crosses the bridge as a GC handle, resolved back through
        /// GCHandleToPinnedArrayObject in SetPropertiesField.
        /// </summary>
        public static long GetPropertiesField(object instance)
        {
            return GCHandledObjects.ArrayToGCHandle(((StyleRule)instance).m_Properties);
        }

        public static void SetPropertiesField(object instance, long value)
        {
            ((StyleRule)instance).m_Properties = (StyleProperty[])GCHandledObjects.GCHandleToPinnedArrayObject(value);
        }

        /// <summary>
        /// line is a plain int, so its accessors pass it directly without a handle.
        /// </summary>
        public static int GetLineField(object instance)
        {
            return ((StyleRule)instance).line;
        }

        public static void SetLineField(object instance, int value)
        {
            ((StyleRule)instance).line = value;
        }

        public static unsafe long ReadProperties(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((StyleRule)GCHandledObjects.GCHandleToObject(instance)).properties);
        }

        /// <summary>
        /// The first args slot holds a handle to the new array; the entry point returns -1 because
        /// it has no result.
        /// </summary>
        public static unsafe long WriteProperties(long instance, long* args)
        {
            ((StyleRule)GCHandledObjects.GCHandleToObject(instance)).properties = (StyleProperty[])GCHandledObjects.GCHandleToPinnedArrayObject(*args);
            return -1L;
        }

        /// <summary>
        /// Reads depth as an int from the first slot and cloningObject from a byte in the second
        /// slot, then returns -1.
        /// </summary>
        public static unsafe long InvokeStyleRuleDeserialize(long instance, long* args)
        {
            ((StyleRule)GCHandledObjects.GCHandleToObject(instance)).Unity_Deserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeStyleRuleNamedDeserialize(long instance, long* args)
        {
            ((StyleRule)GCHandledObjects.GCHandleToObject(instance)).Unity_NamedDeserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeStyleRuleNamedSerialize(long instance, long* args)
        {
            ((StyleRule)GCHandledObjects.GCHandleToObject(instance)).Unity_NamedSerialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeStyleRuleRemapPPtrs(long instance, long* args)
        {
            ((StyleRule)GCHandledObjects.GCHandleToObject(instance)).Unity_RemapPPtrs(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeStyleRuleSerialize(long instance, long* args)
        {
            ((StyleRule)GCHandledObjects.GCHandleToObject(instance)).Unity_Serialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }
    }
}
