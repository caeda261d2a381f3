/*
 * Creates PositionLerp objects for id 32; both overrides bind ptr, and the unsafe one also passes
 * args to the two-argument constructor.
 */
#pragma warning disable 1701, 0219

namespace UnityEngine.Internal.Types
{
    using System;
    using UnityEngine;
    using UnityEngine.Internal;

    public sealed class PositionLerpFactory : global::UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(UIntPtr ptr)
        {
            return new global::PositionLerp(ptr);
        }

        public unsafe override object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args)
        {
            return new global::PositionLerp(ptr, args);
        }
    }
}
