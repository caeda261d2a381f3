/*
 * Holds one selector part as a value type and moves it through the engine's two serialization
 * streams, positional and named. The positional pair reads fields back in the order it writes
 * them. The named pair finds each field at a fixed offset into a shared name buffer, so each
 * reader must match its writer.
 */
using System;
using UnityEngine.Bindings;
using UnityEngine.Serialization;
using UnityEngine.Internal;

namespace UnityEngine.StyleSheets
{
    /// <summary>
    /// One part of a selector: its value and what kind of part it is. Both streams hold m_Value
    /// first, then m_Type.
    /// </summary>
    [VisibleToOtherModules("UnityEngine.UIElementsModule")]
    [Serializable]
    public struct StyleSelectorPart : IUnitySerializable
    {
        [SerializeField]
        internal string m_Value;
        [SerializeField]
        internal StyleSelectorType m_Type;

        /// <summary>
        /// Prints the enum name of m_Type, a colon, then m_Value; a null m_Value leaves nothing
        /// after the colon.
        /// </summary>
        public override string ToString() => $"{m_Type}:{m_Value}";

        public void Unity_Serialize(int depth, bool cloningObject)
        {
            SerializedStateWriter.Instance.WriteString(m_Value);
            // The enum goes out as its int and is cast back unchecked on reading, so any int in
            // the stream becomes an m_Type value.
            SerializedStateWriter.Instance.WriteInt32((int)m_Type);
        }

        public void Unity_Deserialize(int depth, bool cloningObject)
        {
            m_Value = SerializedStateReader.Instance.ReadString();
            m_Type = (StyleSelectorType)SerializedStateReader.Instance.ReadInt32();
        }

        public void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
        }

        public unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            // Pinning keeps the buffer from moving while the two offsets into it are in use;
            // Unity_NamedDeserialize must use the same two offsets.
            fixed (byte* names = &SerializationBuffer.NamedStateBuffer[0])
            {
                SerializedNamedStateWriter.Instance.WriteString(m_Value, (IntPtr)(names + 101));
                SerializedNamedStateWriter.Instance.WriteInt32((int)m_Type, (IntPtr)(names + 109));
            }
        }

        public unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* names = &SerializationBuffer.NamedStateBuffer[0])
            {
                m_Value = SerializedNamedStateReader.Instance.ReadString((IntPtr)(names + 101));
                m_Type = (StyleSelectorType)SerializedNamedStateReader.Instance.ReadInt32((IntPtr)(names + 109));
            }
        }
    }
}
