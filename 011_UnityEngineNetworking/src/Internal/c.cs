namespace UnityEngine.Internal
{
    /// <summary>
    /// The part's hidden name table, read by named serialization at fixed offsets (0 and 7): a
    /// blank buffer, pinned so that each name pointer stays the same between calls.
    /// </summary>
    internal static class c
    {
        internal static readonly byte[] ze = System.GC.AllocateArray<byte>(8, pinned: true);
    }
}
