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
