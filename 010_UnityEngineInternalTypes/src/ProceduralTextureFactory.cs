/*
 * Overrides both creation methods of the base so each returns a ProceduralTexture built from the
 * given pointer.
 */
using System;
using UnityEngine.Internal;

namespace UnityEngine.Internal.Types
{
    unsafe public sealed class ProceduralTextureFactory : __n0b3ddcca6940037450863792
    {
        public override object CreateInstance(nuint ptr)
        {
            return new ProceduralTexture(ptr);
        }
        /// <summary>
        /// Unlike CreateInstance, this path also hands the args pointer to the constructor.
        /// </summary>
        public override object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            return new ProceduralTexture(ptr, args);
        }
    }
}
