// Stand-in for the engine's reflection helper Unity.Partial.System.Type: it looks up a public
// property or field of a type by name, as System.Type does, and gives null when there is none.
using System.Reflection;

namespace Unity.Partial.System
{
    public static class Type
    {
        public static PropertyInfo GetProperty(global::System.Type type, string name)
        {
            return type.GetProperty(name);
        }

        public static FieldInfo GetField(global::System.Type type, string name)
        {
            return type.GetField(name);
        }
    }
}
