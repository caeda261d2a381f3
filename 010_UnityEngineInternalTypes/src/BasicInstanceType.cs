using UnityEngine.Internal;

namespace UnityEngine.Internal.Types
{
    /// <summary>
    /// Sealed factory that adds no overrides, so every create call falls through to the
    /// NativeInstanceFactory base behaviour.
    /// </summary>
    unsafe public sealed class BasicInstanceType : NativeInstanceFactory
    {
        public BasicInstanceType() : base() { }
    }
}
