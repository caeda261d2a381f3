// Stand-in for the engine's attributes that the parts put on their types and fields: markers only.
using System;

namespace UnityEngine
{
    /// <summary>Marks a non-public field that the engine's serializer writes.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.Bindings
{
    /// <summary>Names the native header that declares a bound type.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class NativeHeaderAttribute : Attribute
    {
        public string Header { get; set; }

        public NativeHeaderAttribute(string header) { Header = header; }
    }
}
