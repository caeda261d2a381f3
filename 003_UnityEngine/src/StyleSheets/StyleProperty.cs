/*
 * Stores one named style property with its array of StyleValueHandle values and serializes them
 * through Unity's plain and named state streams. The name is written first; then, only while depth
 * is at most 7, the value count and each value are written at depth+1. Deserialization reads in
 * the same order and rebuilds the array. The static Get/Set, Read/Write and Invoke methods give
 * callers that hold GC handles access to the values, the name and the serialization methods.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine.Bindings;
using UnityEngine.Internal;
using UnityEngine.Serialization;
using WinRTBridge;

namespace UnityEngine.StyleSheets
{
    [Serializable]
    [VisibleToOtherModules("UnityEngine.UIElementsModule")]
    public partial class StyleProperty : IUnitySerializable
    {
        /// <summary>
        /// Written with WriteString before the values and read back first.
        /// </summary>
        [SerializeField]
        protected internal string m_Name;
        /// <summary>
        /// A null array is written as a count of 0, so it deserializes as an empty array.
        /// </summary>
        [SerializeField]
        protected internal StyleValueHandle[] m_Values;

        public string name
        {
            get { return m_Name; }
            internal set { m_Name = value; }
        }

        public StyleValueHandle[] values
        {
            get { return m_Values; }
            internal set { m_Values = value; }
        }

        public StyleProperty()
        {
        }

        /// <summary>
        /// Ignores its argument and sets nothing, so both fields stay at their defaults.
        /// </summary>
        protected internal StyleProperty(UIntPtr dummy)
        {
        }

        /// <summary>
        /// No field follows the array, so at depth above 7 only the name is written; elements are
        /// serialized in place without the null substitution used for StyleSelector and
        /// StyleProperty arrays.
        /// </summary>
        public virtual void Unity_Serialize(int depth, bool cloningObject)
        {
            SerializedStateWriter.Instance.WriteString(m_Name);
            if (depth <= 7)
            {
                if (m_Values == null)
                {
                    SerializedStateWriter.Instance.WriteInt32(0);
                }
                else
                {
                    SerializedStateWriter.Instance.WriteInt32(m_Values.Length);
                    for (int i = 0; i < m_Values.Length; i++)
                    {
                        m_Values[i].Unity_Serialize(depth + 1, cloningObject);
                    }
                }
            }
        }

        /// <summary>
        /// At depth above 7 only the name is read and m_Values keeps its current array; otherwise
        /// each element starts from default in a local, is deserialized, and is then stored into
        /// the newly sized array.
        /// </summary>
        public virtual void Unity_Deserialize(int depth, bool cloningObject)
        {
            m_Name = SerializedStateReader.Instance.ReadString();
            if (depth <= 7)
            {
                m_Values = new StyleValueHandle[SerializedStateReader.Instance.ReadInt32()];
                for (int i = 0; i < m_Values.Length; i++)
                {
                    StyleValueHandle value = default(StyleValueHandle);
                    value.Unity_Deserialize(depth + 1, cloningObject);
                    m_Values[i] = value;
                }
            }
        }

        /// <summary>
        /// Nothing to remap: the name and the value handles hold no object references.
        /// </summary>
        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
        }

        /// <summary>
        /// Uses the same order as Unity_Serialize, labelling the name and the sequence with offsets
        /// into the pinned named-state buffer; these offsets must equal the ones used in
        /// Unity_NamedDeserialize.
        /// </summary>
        public virtual unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            fixed (byte* names = &SerializationBuffer.NamedStateBuffer[0])
            {
                SerializedNamedStateWriter.Instance.WriteString(m_Name, (IntPtr)(names + 36));
                if (depth <= 7)
                {
                    if (m_Values == null)
                    {
                        // A null array becomes an empty sequence group, closed right away.
                        SerializedNamedStateWriter.Instance.BeginSequenceGroup((IntPtr)(names + 43), 0);
                        SerializedNamedStateWriter.Instance.EndMetaGroup();
                    }
                    else
                    {
                        SerializedNamedStateWriter.Instance.BeginSequenceGroup((IntPtr)(names + 43), m_Values.Length);
                        for (int i = 0; i < m_Values.Length; i++)
                        {
                            ref StyleValueHandle value = ref m_Values[i];
                            // Each value sits in its own unlabelled meta group, and after the loop
                            // the sequence itself is closed, matching the reader's nesting.
                            SerializedNamedStateWriter.Instance.BeginMetaGroup(IntPtr.Zero);
                            value.Unity_NamedSerialize(depth + 1, cloningObject);
                            SerializedNamedStateWriter.Instance.EndMetaGroup();
                        }
                        SerializedNamedStateWriter.Instance.EndMetaGroup();
                    }
                }
            }
        }

        /// <summary>
        /// BeginSequenceGroup returns the stored count; at depth above 7 only the name is read.
        /// </summary>
        public virtual unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* names = &SerializationBuffer.NamedStateBuffer[0])
            {
                m_Name = SerializedNamedStateReader.Instance.ReadString((IntPtr)(names + 36));
                if (depth <= 7)
                {
                    m_Values = new StyleValueHandle[SerializedNamedStateReader.Instance.BeginSequenceGroup((IntPtr)(names + 43))];
                    for (int i = 0; i < m_Values.Length; i++)
                    {
                        StyleValueHandle value = default(StyleValueHandle);
                        SerializedNamedStateReader.Instance.BeginMetaGroup(IntPtr.Zero);
                        value.Unity_NamedDeserialize(depth + 1, cloningObject);
                        SerializedNamedStateReader.Instance.EndMetaGroup();
                        m_Values[i] = value;
                    }
                    SerializedNamedStateReader.Instance.EndMetaGroup();
                }
            }
        }

        /// <summary>
        /// The value array crosses the bridge as a GC handle in both directions.
        /// </summary>
        public static long GetValuesField(object instance)
        {
            return GCHandledObjects.ArrayToGCHandle(((StyleProperty)instance).m_Values);
        }

        public static void SetValuesField(object instance, long value)
        {
            ((StyleProperty)instance).m_Values = (StyleValueHandle[])GCHandledObjects.GCHandleToPinnedArrayObject(value);
        }

        /// <summary>
        /// Resolves the instance handle and returns the property value as a new GC handle; args is
        /// ignored.
        /// </summary>
        public static unsafe long ReadName(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((StyleProperty)GCHandledObjects.GCHandleToObject(instance)).name);
        }

        public static unsafe long ReadValues(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((StyleProperty)GCHandledObjects.GCHandleToObject(instance)).values);
        }

        /// <summary>
        /// The first args slot holds a pointer to a null-terminated UTF-16 string, which is copied
        /// into a managed string by Marshal.PtrToStringUni.
        /// </summary>
        public static unsafe long WriteName(long instance, long* args)
        {
            ((StyleProperty)GCHandledObjects.GCHandleToObject(instance)).name = Marshal.PtrToStringUni(*(IntPtr*)args);
            return -1L;
        }

        public static unsafe long WriteValues(long instance, long* args)
        {
            ((StyleProperty)GCHandledObjects.GCHandleToObject(instance)).values = (StyleValueHandle[])GCHandledObjects.GCHandleToPinnedArrayObject(*args);
            return -1L;
        }

        /// <summary>
        /// Depth is read as an int from the first slot, and cloningObject from a byte in the second
        /// 8-byte slot, where nonzero means true; the entry point returns -1.
        /// </summary>
        public static unsafe long InvokeStylePropertyDeserialize(long instance, long* args)
        {
            ((StyleProperty)GCHandledObjects.GCHandleToObject(instance)).Unity_Deserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeStylePropertyNamedDeserialize(long instance, long* args)
        {
            ((StyleProperty)GCHandledObjects.GCHandleToObject(instance)).Unity_NamedDeserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeStylePropertyNamedSerialize(long instance, long* args)
        {
            ((StyleProperty)GCHandledObjects.GCHandleToObject(instance)).Unity_NamedSerialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeStylePropertyRemapPPtrs(long instance, long* args)
        {
            ((StyleProperty)GCHandledObjects.GCHandleToObject(instance)).Unity_RemapPPtrs(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeStylePropertySerialize(long instance, long* args)
        {
            ((StyleProperty)GCHandledObjects.GCHandleToObject(instance)).Unity_Serialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }
    }
}
