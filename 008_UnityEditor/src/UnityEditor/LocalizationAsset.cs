using System;
using UnityEngine.Bindings;
using UnityEngine;
using UnityEngine.Internal;
using Object = UnityEngine.Object;

namespace UnityEditor
{
    [NativeHeader("Modules/Localization/Public/LocalizationAsset.h")]
    [ExcludeFromDocs]
    [ExcludeFromPreset]
    public sealed partial class LocalizationAsset : Object
    {
        /// <summary>
        /// Private, so code outside this class cannot create an asset without a native handle.
        /// </summary>
        private LocalizationAsset()
        {
        }

        /// <summary>
        /// Wraps an existing native object handle; the type descriptor's CreateInstance calls this.
        /// </summary>
        internal LocalizationAsset(nuint g) : base(g)
        {
        }

        /// <summary>
        /// Wraps the handle, then runs what the parameterless constructor runs (nothing more).
        /// </summary>
        internal unsafe LocalizationAsset(nuint g, long* args) : this(g)
        {
        }
    }
}
