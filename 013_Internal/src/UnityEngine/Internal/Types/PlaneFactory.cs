/*
 * Factory for id 28 that builds global::Plane, the global-namespace type rather than
 * UnityEngine.Plane, from ptr alone or from ptr plus args.
 */
#pragma warning disable 1701, 0219

namespace UnityEngine.Internal.Types
{
    using System;
    using UnityEngine;
    using UnityEngine.Internal;

    public sealed class PlaneFactory : global::UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(UIntPtr ptr)
        {
            return new global::Plane(ptr);
        }

        public unsafe override object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args)
        {
            return new global::Plane(ptr, args);
        }
    }
}
