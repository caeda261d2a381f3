using System;

/// <summary>
/// The generic object the type registry makes for id 1: it only holds the native pointer it was
/// made for. Ids 2 and 3 make default values of its two nested value types.
/// </summary>
public class NativePointerHolder
{
    public readonly UIntPtr pointer;

    public NativePointerHolder(UIntPtr pointer) { this.pointer = pointer; }

    public struct DefaultStruct { }

    public struct DefaultRecord { }
}
