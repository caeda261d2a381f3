/*
 * Factory for id 1 with an explicit empty constructor; unlike the other object factories, both
 * overrides call the one-pointer NativePointerHolder constructor, so the args pointer is never
 * read.
 */
#pragma warning disable 1701, 0219

namespace UnityEngine.Internal.Types
{
    using System;
    using UnityEngine;
    using UnityEngine.Internal;

    public sealed class NativePointerHolderFactory : global::UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public NativePointerHolderFactory()
        {}

        public override object CreateInstance(UIntPtr ptr)
        {
            return new global::NativePointerHolder(ptr);
        }

        public unsafe override object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args)
        {
            return new global::NativePointerHolder(ptr);
        }
    }
}
