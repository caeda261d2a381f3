/*
 * Factory for id 34 that ignores ptr and args entirely: both overrides return
 * default(SensorsManager.SensorsDefaultStruct) as object, and the class declares an explicit
 * parameterless constructor.
 */
#pragma warning disable 1701, 0219

namespace UnityEngine.Internal.Types
{
    using System;
    using UnityEngine;
    using UnityEngine.Internal;

    public sealed class SensorsDefaultStructFactory : global::UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public SensorsDefaultStructFactory()
        {}

        public override object CreateInstance(UIntPtr ptr)
        {
            return default(global::SensorsManager.SensorsDefaultStruct);
        }

        public unsafe override object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, long* args)
        {
            return default(global::SensorsManager.SensorsDefaultStruct);
        }
    }
}
