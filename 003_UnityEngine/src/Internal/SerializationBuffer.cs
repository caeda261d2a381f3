namespace UnityEngine.Internal
{
    internal static class SerializationBuffer {
        /// <summary>
        /// Must hold a non-empty array before any named serialization pins element 0.
        /// </summary>
        internal static byte[] NamedStateBuffer;
    }
}
