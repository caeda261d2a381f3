/*
 * Factory for id 3 that never reads ptr or args: both overrides return
 * default(NativePointerHolder.DefaultRecord) as object, so every call yields that type's default
 * value whatever is passed.
 */
#pragma warning disable 1701, 0219

namespace UnityEngine.Internal.Types
{
    using System;
    using UnityEngine;
    using UnityEngine.Internal;

    public sealed class DefaultRecordFactory : global::UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public DefaultRecordFactory()
        {}

        public override object CreateInstance(UIntPtr ptr)
        {
            return default(global::NativePointerHolder.DefaultRecord);
        }

        public unsafe override object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args)
        {
            return default(global::NativePointerHolder.DefaultRecord);
        }
    }
}
