/*
 * Serves id 2 without touching its arguments; each override returns
 * default(NativePointerHolder.DefaultStruct) converted to object, whatever pointer or args are
 * supplied, and the class has an explicit parameterless constructor.
 */
#pragma warning disable 1701, 0219

namespace UnityEngine.Internal.Types
{
    using System;
    using UnityEngine;
    using UnityEngine.Internal;

    public sealed class DefaultStructFactory : global::UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public DefaultStructFactory()
        {}

        public override object CreateInstance(UIntPtr ptr)
        {
            return default(global::NativePointerHolder.DefaultStruct);
        }

        public unsafe override object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args)
        {
            return default(global::NativePointerHolder.DefaultStruct);
        }
    }
}
