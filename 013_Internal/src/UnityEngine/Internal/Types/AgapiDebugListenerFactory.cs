/*
 * Factory handed out for id 6 that builds AgapiDebugListener objects: CreateInstance passes only
 * the pointer, while the second override also forwards the args pointer to the two-argument
 * constructor.
 */
#pragma warning disable 1701, 0219

namespace UnityEngine.Internal.Types
{
    using System;
    using UnityEngine;
    using UnityEngine.Internal;

    public sealed class AgapiDebugListenerFactory : global::UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(UIntPtr ptr)
        {
            return new global::AgapiDebugListener(ptr);
        }

        public unsafe override object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args)
        {
            return new global::AgapiDebugListener(ptr, args);
        }
    }
}
