// Stand-in for engine classes that the parts' factories construct but the repo does not hold
// (UnityString, ProceduralTexture, ProceduralPropertyDescription) and for the engine's
// ExcludeFromDocs and ExcludeFromPreset markers: constructors only. Each object keeps the native
// object it was made for in m_Ptr.
using System;

namespace UnityEngine
{
    public class UnityString
    {
        public IntPtr m_Ptr;
        public UnityString(UIntPtr ptr) { m_Ptr = (IntPtr)ptr; }
        public unsafe UnityString(UIntPtr ptr, long* args) : this(ptr) { }
    }

    public class ProceduralTexture
    {
        public IntPtr m_Ptr;
        public ProceduralTexture(UIntPtr ptr) { m_Ptr = (IntPtr)ptr; }
        public unsafe ProceduralTexture(UIntPtr ptr, long* args) : this(ptr) { }
    }

    public class ProceduralPropertyDescription
    {
        public IntPtr m_Ptr;
        public ProceduralPropertyDescription(UIntPtr ptr) { m_Ptr = (IntPtr)ptr; }
        public unsafe ProceduralPropertyDescription(UIntPtr ptr, long* args) : this(ptr) { }
    }

    public sealed class ExcludeFromPresetAttribute : Attribute
    {
    }
}

namespace UnityEngine.Internal
{
    public sealed class ExcludeFromDocsAttribute : Attribute
    {
    }
}
