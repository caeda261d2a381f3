using UnityEngine.Internal;

namespace UnityEngine.Internal.Types
{
    /// <summary>
    /// Sealed factory with no overrides; creation requests are handled entirely by the
    /// factory base.
    /// </summary>
    unsafe public sealed class QuinaryInstanceType : __n0b3ddcca6940037450863792
    {
        public QuinaryInstanceType() : base() { }
    }
}
