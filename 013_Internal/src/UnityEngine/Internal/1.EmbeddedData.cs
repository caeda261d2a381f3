#pragma warning disable 1701, 0219
using UnityEngine;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal
{
    /// <summary>
    /// Holds a byte payload shared inside this assembly. It stays null until something assigns it.
    /// </summary>
    internal static class EmbeddedData
    {
        internal static byte[] Payload;
    }
}
