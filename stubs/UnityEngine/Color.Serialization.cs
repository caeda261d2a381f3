// Stand-in for the engine's serialization of Color: its four channels in order, plain or named.
using System;
using System.Runtime.InteropServices;
using UnityEngine.Serialization;

namespace UnityEngine
{
    public partial struct Color : IUnitySerializable
    {
        /// <summary>A blank name table, pinned so that each channel's name pointer stays the same.</summary>
        static readonly byte[] channelNames = GC.AllocateArray<byte>(4, pinned: true);

        static IntPtr Name(int channel) { return Marshal.UnsafeAddrOfPinnedArrayElement(channelNames, channel); }

        public void Unity_Serialize(int depth, bool cloningObject)
        {
            SerializedStateWriter writer = SerializedStateWriter.Instance;
            writer.WriteSingle(r); writer.WriteSingle(g); writer.WriteSingle(b); writer.WriteSingle(a);
        }

        public void Unity_Deserialize(int depth, bool cloningObject)
        {
            SerializedStateReader reader = SerializedStateReader.Instance;
            r = reader.ReadSingle(); g = reader.ReadSingle(); b = reader.ReadSingle(); a = reader.ReadSingle();
        }

        public void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
        }

        public void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            SerializedNamedStateWriter writer = SerializedNamedStateWriter.Instance;
            writer.WriteSingle(r, Name(0)); writer.WriteSingle(g, Name(1)); writer.WriteSingle(b, Name(2)); writer.WriteSingle(a, Name(3));
        }

        public void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            SerializedNamedStateReader reader = SerializedNamedStateReader.Instance;
            r = reader.ReadSingle(Name(0)); g = reader.ReadSingle(Name(1)); b = reader.ReadSingle(Name(2)); a = reader.ReadSingle(Name(3));
        }
    }
}
