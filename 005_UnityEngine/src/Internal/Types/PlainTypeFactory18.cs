using UnityEngine.Analytics;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal.Types
{
    /// <summary>
    /// Adds no overrides, so it only has whatever the factory base provides.
    /// </summary>
    public sealed class PlainTypeFactory18 : __n0b3ddcca6940037450863792
    {
    }
}
