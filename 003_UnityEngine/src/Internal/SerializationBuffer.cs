namespace UnityEngine.Internal
{
    internal static class SerializationBuffer {
        /// <summary>
        /// Must hold a non-empty array before any named serialization pins element 0. A blank
        /// table, pinned so that each name pointer stays the same between calls.
        /// </summary>
        internal static byte[] NamedStateBuffer = System.GC.AllocateArray<byte>(192, pinned: true);
    }
}
