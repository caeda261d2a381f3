// Stand-in for the engine's AddComponentMenu attribute and its UnityEngine.Scripting markers
// (Preserve): markers only, as the analytics tracker carries them.
using System;

namespace UnityEngine
{
    /// <summary>Places a component in the editor's Add Component menu.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

namespace UnityEngine.Scripting
{
    /// <summary>Keeps a member from being stripped by the engine's build.</summary>
    public sealed class PreserveAttribute : Attribute
    {
    }
}
