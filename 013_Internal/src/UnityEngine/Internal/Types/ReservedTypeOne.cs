/*
 * Returned for id 4; its only declared member is a public parameterless constructor over the base.
 */
#pragma warning disable 1701, 0219

namespace UnityEngine.Internal.Types
{
    using UnityEngine;
    using UnityEngine.Internal;

    public sealed class ReservedTypeOne : global::UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public ReservedTypeOne()
        {}
    }
}
