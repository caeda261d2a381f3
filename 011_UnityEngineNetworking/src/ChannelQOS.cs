/*
 * Holds one channel's quality-of-service settings: a QosType and a shared-order flag, which
 * default to Unreliable and false. Constructors set or copy the two fields, read-only properties
 * expose them, and the serialization methods write and read them in a fixed order: the type as an
 * Int32, then the flag, then an Align call.
 */
using System;

namespace UnityEngine.Networking
{
    [Serializable]
    public class ChannelQOS : IUnitySerializable
    {
        [SerializeField] protected internal QosType m_Type;
        [SerializeField] protected internal bool m_BelongsSharedOrderChannel;

        public ChannelQOS(QosType value)
        {
            m_Type = value;
            m_BelongsSharedOrderChannel = false;
        }

        public ChannelQOS()
        {
            m_Type = QosType.Unreliable;
            m_BelongsSharedOrderChannel = false;
        }

        /// <summary>
        /// Copies both fields from another instance; a null argument throws before any field is
        /// set.
        /// </summary>
        public ChannelQOS(ChannelQOS channel)
        {
            if (channel == null)
            {
                throw new NullReferenceException("channel is not defined");
            }

            m_Type = channel.m_Type;
            m_BelongsSharedOrderChannel = channel.m_BelongsSharedOrderChannel;
        }

        public QosType QOS { get { return m_Type; } }
        public bool BelongsToSharedOrderChannel { get { return m_BelongsSharedOrderChannel; } }

        /// <summary>
        /// The write order must mirror Unity_Deserialize: the enum goes out as its Int32 value, the
        /// flag follows, and Align pads the stream before the next value.
        /// </summary>
        public virtual void Unity_Serialize(int depth, bool cloningObject)
        {
            UnityEngine.Serialization.SerializedStateWriter.Instance.WriteInt32((int)m_Type);
            UnityEngine.Serialization.SerializedStateWriter.Instance.WriteBoolean(m_BelongsSharedOrderChannel);
            UnityEngine.Serialization.SerializedStateWriter.Instance.Align();
        }

        public virtual void Unity_Deserialize(int depth, bool cloningObject)
        {
            // An Int32 that matches no QosType member is still cast, with no check.
            m_Type = (QosType)UnityEngine.Serialization.SerializedStateReader.Instance.ReadInt32();
            m_BelongsSharedOrderChannel = UnityEngine.Serialization.SerializedStateReader.Instance.ReadBoolean();
            UnityEngine.Serialization.SerializedStateReader.Instance.Align();
        }

        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
        }

        public virtual void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            unsafe
            {
                // Pins the shared name bytes so that the pointers stay valid; each field's name is
                // passed as a pointer into that array, at offset 0 for the type and 7 for the
                // flag.
                fixed (byte* names = &UnityEngine.Internal.c.ze[0])
                {
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteInt32((int)m_Type, (System.IntPtr)(names + 0));
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteBoolean(m_BelongsSharedOrderChannel, (System.IntPtr)(names + 7));
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.Align();
                }
            }
        }

        public virtual void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            unsafe
            {
                // Must use the same offsets as Unity_NamedSerialize, or each value would be read
                // under the other field's name.
                fixed (byte* names = &UnityEngine.Internal.c.ze[0])
                {
                    m_Type = (QosType)UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadInt32((System.IntPtr)(names + 0));
                    m_BelongsSharedOrderChannel = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadBoolean((System.IntPtr)(names + 7));
                    UnityEngine.Serialization.SerializedNamedStateReader.Instance.Align();
                }
            }
        }
    }
}
