/*
 * Overrides both creation methods of the base so each returns a ProceduralPropertyDescription
 * built from the given pointer.
 */
using System;
using UnityEngine.Internal;

namespace UnityEngine.Internal.Types
{
    unsafe public sealed class ProceduralPropertyDescriptionFactory : __n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint ptr)
        {
            return new ProceduralPropertyDescription(ptr);
        }
        /// <summary>
        /// The args pointer is passed unchanged to the two-argument constructor.
        /// </summary>
        public override object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            return new ProceduralPropertyDescription(ptr, args);
        }
    }
}
