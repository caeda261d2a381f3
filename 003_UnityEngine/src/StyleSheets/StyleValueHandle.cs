/*
 * Holds a value kind and an integer index in a small serializable struct. Unity_Serialize and
 * Unity_Deserialize pass both through the shared writer and reader as 32-bit integers, kind first.
 * The named variants tag each value with a pointer into the pinned
 * SerializationBuffer.NamedStateBuffer.
 */
using System;
using UnityEngine.Bindings;
using UnityEngine.Serialization;
using UnityEngine.Internal;

namespace UnityEngine.StyleSheets
{
    [VisibleToOtherModules("UnityEngine.UIElementsModule")]
    [Serializable]
    public struct StyleValueHandle : IUnitySerializable
    {
        [SerializeField]
        internal StyleValueType m_ValueType;

        public StyleValueType valueType
        {
            get => m_ValueType;
            internal set => m_ValueType = value;
        }

        [SerializeField]
        [VisibleToOtherModules("UnityEngine.UIElementsModule")]
        internal int valueIndex;

        internal StyleValueHandle(int valueIndex, StyleValueType valueType)
        {
            this.valueIndex = valueIndex;
            m_ValueType = valueType;
        }

        /// <summary>
        /// Ignores its argument; both fields keep their zero defaults.
        /// </summary>
        public StyleValueHandle(IUnitySerializable self) {}

        public void Unity_Serialize(int depth, bool cloningObject)
        {
            SerializedStateWriter.Instance.WriteInt32((int)m_ValueType);
            SerializedStateWriter.Instance.WriteInt32(valueIndex);
        }

        public void Unity_Deserialize(int depth, bool cloningObject)
        {
            // Reads must mirror the write order in Unity_Serialize; swapping them would load the
            // index into the kind.
            m_ValueType = (StyleValueType)SerializedStateReader.Instance.ReadInt32();
            valueIndex = SerializedStateReader.Instance.ReadInt32();
        }

        public void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
        }

        public unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            // Fixing element 0 needs a non-empty buffer. Offsets 165 and 177 lie inside its 192
            // bytes, and the reader must use the same offset as the writer for each field.
            fixed (byte* names = &SerializationBuffer.NamedStateBuffer[0])
            {
                SerializedNamedStateWriter.Instance.WriteInt32((int)m_ValueType, (IntPtr)(names + 165));
                SerializedNamedStateWriter.Instance.WriteInt32(valueIndex, (IntPtr)(names + 177));
            }
        }

        public unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* names = &SerializationBuffer.NamedStateBuffer[0])
            {
                m_ValueType = (StyleValueType)SerializedNamedStateReader.Instance.ReadInt32((IntPtr)(names + 165));
                valueIndex = SerializedNamedStateReader.Instance.ReadInt32((IntPtr)(names + 177));
            }
        }

        public static int GetValueType(object instance)
        {
            // Unboxes a copy; a null or non-StyleValueHandle argument throws.
            return (int)((StyleValueHandle)instance).m_ValueType;
        }

        public static int GetValueIndex(object instance)
        {
            return ((StyleValueHandle)instance).valueIndex;
        }
    }
}
