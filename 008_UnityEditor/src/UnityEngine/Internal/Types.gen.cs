/*
 * Maps a numeric type id to a GCHandle pointer for a factory that wraps native pointers in
 * LocalizationAsset objects; any other id gives IntPtr.Zero.
 */
using UnityEngine.Bindings;
using System.Runtime.InteropServices;
using System;
using System.Runtime.CompilerServices;

namespace UnityEngine.Internal
{
    public static class UnityTypeLookup
    {
        public static IntPtr GetUnityType (int id)
        {
            switch(id)
            {
                // Each call allocates a new handle that keeps the factory alive until the handle
                // is freed.
                case 4309: return GCHandle.ToIntPtr(GCHandle.Alloc(new global::UnityEngine.Internal.Types.LocalizationAssetType()));
            }
            return IntPtr.Zero;
        }
    }
}

namespace UnityEngine.Internal.Types
{
    public sealed class LocalizationAssetType : global::UnityEngine.Internal.__n0b3ddcca6940037450863792
    {
        public LocalizationAssetType() {}
        public override object CreateInstance (nuint ptr) { return new global::UnityEditor.LocalizationAsset (ptr); }
        /// <summary>
        /// The args pointer reaches the LocalizationAsset constructor, which only wraps ptr and
        /// otherwise ignores it.
        /// </summary>
        public unsafe override object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args) { return new global::UnityEditor.LocalizationAsset (ptr, args); }
    }
}

namespace UnityEngine.Internal
{
    internal static class InternalBuffers
    {
        internal static byte[] ScratchBytes;
    }
}
