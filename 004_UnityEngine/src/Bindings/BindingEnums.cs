/*
 * Two binding enums, numbered implicitly from zero in declaration order.
 */
namespace UnityEngine.Bindings
{
    [VisibleToOtherModules]
    internal enum StaticAccessorType
    {
        Dot,
        Arrow,
        DoubleColon
    }

    [VisibleToOtherModules]
    internal enum TargetType
    {
        Function,
        Field
    }
}
