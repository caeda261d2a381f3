#pragma warning disable 1701, 0219
using UnityEngine;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal
{
    /// <summary>
    /// Holds a byte payload shared inside this assembly: the name table that named serialization
    /// points into. It is blank, long enough for the offsets used, and pinned so that a name
    /// pointer stays the same between calls.
    /// </summary>
    internal static class EmbeddedData
    {
        internal static byte[] Payload = System.GC.AllocateArray<byte>(2048, pinned: true);
    }
}
