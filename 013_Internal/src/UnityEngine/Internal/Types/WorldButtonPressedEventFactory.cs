/*
 * Id 44 factory: each call returns a new WorldButtonPressedEvent for ptr, and the unsafe override
 * also passes args on to the matching constructor.
 */
#pragma warning disable 1701, 0219

namespace UnityEngine.Internal.Types
{
    using System;
    using UnityEngine;
    using UnityEngine.Internal;

    public sealed class WorldButtonPressedEventFactory : global::UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(UIntPtr ptr)
        {
            return new global::WorldButtonPressedEvent(ptr);
        }

        public unsafe override object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args)
        {
            return new global::WorldButtonPressedEvent(ptr, args);
        }
    }
}
