/*
 * Declares sixteen sealed classes on the same factory base as the style factories, each with an
 * empty body, so all their behaviour comes from that base.
 */
namespace UnityEngine.Internal.Types
{
    // The registry's letter-named targets: hidden names, each an empty sealed factory on the one
    // factory base.
    public sealed unsafe class c : __n0b3ddcca6940037450863792 { }
    public sealed unsafe class d : __n0b3ddcca6940037450863792 { }
    public sealed unsafe class e : __n0b3ddcca6940037450863792 { }
    public sealed unsafe class v : __n0b3ddcca6940037450863792 { }
    public sealed unsafe class w : __n0b3ddcca6940037450863792 { }
    public sealed unsafe class y : __n0b3ddcca6940037450863792 { }
    public sealed unsafe class z : __n0b3ddcca6940037450863792 { }
    public sealed unsafe class aa : __n0b3ddcca6940037450863792 { }
    public sealed unsafe class ab : __n0b3ddcca6940037450863792 { }
    public sealed unsafe class ac : __n0b3ddcca6940037450863792 { }
    public sealed unsafe class ad : __n0b3ddcca6940037450863792 { }
    public sealed unsafe class ae : __n0b3ddcca6940037450863792 { }
    public sealed unsafe class af : __n0b3ddcca6940037450863792 { }
    public sealed unsafe class ah : __n0b3ddcca6940037450863792 { }
    public sealed unsafe class aq : __n0b3ddcca6940037450863792 { }
    /// <summary>
    /// The unsafe modifier lets a class body use pointer types; with no members declared, it adds
    /// nothing.
    /// </summary>
    public sealed unsafe class ar : __n0b3ddcca6940037450863792 { }
}
