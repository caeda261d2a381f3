using UnityEngine.Internal;

namespace UnityEngine.Internal.Types
{
    /// <summary>
    /// Sealed factory that adds no overrides, so every create call falls through to the
    /// factory base behaviour.
    /// </summary>
    unsafe public sealed class BasicInstanceType : __n0b3ddcca6940037450863792
    {
        public BasicInstanceType() : base() { }
    }
}
