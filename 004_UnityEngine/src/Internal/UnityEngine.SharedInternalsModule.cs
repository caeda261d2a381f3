/*
 * Maps integer ids to newly created managed helper objects, and exposes static entry points that
 * read and write binding attribute settings by handle. GetUnityType switches on the id, constructs
 * the matching instance, holds it in a Normal GCHandle and returns the handle as an IntPtr;
 * unknown ids yield IntPtr.Zero. The helper classes all derive from __n0b3ddcca6940037450863792.
 * UnityStringProxy overrides that base's two creation methods to wrap a native pointer in a
 * UnityString. The bridge classes add static methods that take a GCHandle value for an attribute,
 * resolve it through GCHandledObjects, cast it to one provider interface, and get or set one
 * property. They therefore work for any attribute implementing that interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Scripting;
using UnityEngine.Bindings;
using WinRTBridge;

namespace UnityEngine.Internal
{
    /// <summary>
    /// Keeps no state. Each call builds a fresh object, so two calls with the same id return two
    /// distinct handles to two distinct objects.
    /// </summary>
    public static class UnityTypeRegistry
    {
        /// <summary>
        /// The caller owns the returned handle: a Normal GCHandle keeps its object reachable until
        /// GCHandle.FromIntPtr(ptr).Free() is called, so every non-zero result must be freed
        /// exactly once. Example: GetUnityType(4735) allocates a new UnityStringProxy and returns
        /// its handle. GetUnityType(4771), or any id below 4729, matches no case and returns
        /// IntPtr.Zero without allocating.
        /// </summary>
        public static unsafe IntPtr GetUnityType(int id)
        {
            // Ids are matched exactly, 4729 through 4770 with no gaps, one helper type per id. Any
            // other value falls through to the zero return below.
            switch (id)
            {
                case 4729:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.c(), GCHandleType.Normal));
                case 4730:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.d(), GCHandleType.Normal));
                case 4731:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.e(), GCHandleType.Normal));
                case 4732:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4732(), GCHandleType.Normal));
                case 4733:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4733(), GCHandleType.Normal));
                case 4734:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4734(), GCHandleType.Normal));
                case 4735:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityStringProxy(), GCHandleType.Normal));
                case 4736:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4736(), GCHandleType.Normal));
                case 4737:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4737(), GCHandleType.Normal));
                case 4738:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4738(), GCHandleType.Normal));
                case 4739:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4739(), GCHandleType.Normal));
                case 4740:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4740(), GCHandleType.Normal));
                case 4741:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.CodegenOptionsBridge(), GCHandleType.Normal));
                case 4742:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.HeaderBridge(), GCHandleType.Normal));
                case 4743:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.FreeFunctionBridge(), GCHandleType.Normal));
                case 4744:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.ThreadSafeBridge(), GCHandleType.Normal));
                case 4745:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.NameBridge(), GCHandleType.Normal));
                case 4746:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.ThrowsBridge(), GCHandleType.Normal));
                case 4747:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.WritableSelfBridge(), GCHandleType.Normal));
                case 4748:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.v(), GCHandleType.Normal));
                case 4749:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.w(), GCHandleType.Normal));
                case 4750:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4750(), GCHandleType.Normal));
                case 4751:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.y(), GCHandleType.Normal));
                case 4752:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.z(), GCHandleType.Normal));
                case 4753:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.aa(), GCHandleType.Normal));
                case 4754:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.ab(), GCHandleType.Normal));
                case 4755:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.ac(), GCHandleType.Normal));
                case 4756:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.ad(), GCHandleType.Normal));
                case 4757:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.ae(), GCHandleType.Normal));
                case 4758:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.af(), GCHandleType.Normal));
                case 4759:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4759(), GCHandleType.Normal));
                case 4760:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.ah(), GCHandleType.Normal));
                case 4761:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4761(), GCHandleType.Normal));
                case 4762:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4762(), GCHandleType.Normal));
                case 4763:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4763(), GCHandleType.Normal));
                case 4764:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4764(), GCHandleType.Normal));
                case 4765:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4765(), GCHandleType.Normal));
                case 4766:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4766(), GCHandleType.Normal));
                case 4767:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4767(), GCHandleType.Normal));
                case 4768:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeProxy4768(), GCHandleType.Normal));
                case 4769:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.aq(), GCHandleType.Normal));
                case 4770:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.ar(), GCHandleType.Normal));
            }

            // IntPtr.Zero is the not-found result. Callers must test for it before passing the
            // pointer to GCHandle.FromIntPtr, which rejects a zero pointer.
            return IntPtr.Zero;
        }
    }
}

namespace UnityEngine.Internal.Types
{
    /// <summary>
    /// Adds no members, so every call on it uses the factory base's implementation. It differs from
    /// the other empty proxies only in its type.
    /// </summary>
    public sealed unsafe class UnityTypeProxy4732 : __n0b3ddcca6940037450863792
    {
    }

    /// <summary>
    /// Sealed, so the object GetUnityType(4733) hands out has exactly this runtime type, with the
    /// base class's virtual members unchanged.
    /// </summary>
    public sealed unsafe class UnityTypeProxy4733 : __n0b3ddcca6940037450863792
    {
    }

    public sealed unsafe class UnityTypeProxy4734 : __n0b3ddcca6940037450863792
    {
    }

    /// <summary>
    /// The only helper here that overrides creation: both overrides return a UnityString built
    /// around the native pointer ptr.
    /// </summary>
    public sealed unsafe class UnityStringProxy : __n0b3ddcca6940037450863792
    {
        /// <summary>
        /// Wraps the given pointer only; no constructor arguments are read.
        /// </summary>
        public override unsafe object CreateInstance(nuint ptr)
        {
            return new UnityString(ptr);
        }

        /// <summary>
        /// args is forwarded unread to UnityString's two-argument constructor, which determines how
        /// it is consumed.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, long* args)
        {
            return new UnityString(ptr, args);
        }
    }

    public sealed unsafe class UnityTypeProxy4736 : __n0b3ddcca6940037450863792
    {
    }

    public sealed unsafe class UnityTypeProxy4737 : __n0b3ddcca6940037450863792
    {
    }

    public sealed unsafe class UnityTypeProxy4738 : __n0b3ddcca6940037450863792
    {
    }

    public sealed unsafe class UnityTypeProxy4739 : __n0b3ddcca6940037450863792
    {
    }

    public sealed unsafe class UnityTypeProxy4740 : __n0b3ddcca6940037450863792
    {
    }

    /// <summary>
    /// Reads and writes CodegenOptions on any attribute implementing
    /// IBindingsGenerateMarshallingTypeAttribute. A handle to any other object makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public sealed unsafe class CodegenOptionsBridge : __n0b3ddcca6940037450863792
    {
        public static unsafe long GetCodegenOptionsNative(long instance, long* args)
        {
            // The enum value is handed to ObjectToGCHandle, and the caller receives that handle,
            // not the raw number.
            return GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Bindings.IBindingsGenerateMarshallingTypeAttribute)GCHandledObjects.GCHandleToObject(instance)).CodegenOptions);
        }

        /// <summary>
        /// args must point at memory holding the enum's underlying int, which is stored as is with
        /// no range check. Raw 1 becomes Custom, while raw 7 is kept as an undefined CodegenOptions
        /// value.
        /// </summary>
        public static unsafe long SetCodegenOptionsNative(long instance, long* args)
        {
            ((global::UnityEngine.Bindings.IBindingsGenerateMarshallingTypeAttribute)GCHandledObjects.GCHandleToObject(instance)).CodegenOptions = *(global::UnityEngine.Bindings.CodegenOptions*)args;
            // Setters return -1L whatever value was written; the result carries no data.
            return -1L;
        }
    }

    /// <summary>
    /// Serves NativeHeaderAttribute and any other IBindingsHeaderProviderAttribute implementer.
    /// </summary>
    public sealed unsafe class HeaderBridge : __n0b3ddcca6940037450863792
    {
        public static unsafe long GetHeaderNative(long instance, long* args)
        {
            // Returns a handle to the current Header string, which can be null if it was set to
            // null.
            return GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Bindings.IBindingsHeaderProviderAttribute)GCHandledObjects.GCHandleToObject(instance)).Header);
        }

        /// <summary>
        /// The first args slot holds a pointer to a null-terminated UTF-16 string, which is copied
        /// into a new managed string. A zero pointer stores null, since PtrToStringUni returns null
        /// for IntPtr.Zero.
        /// </summary>
        public static unsafe long SetHeaderNative(long instance, long* args)
        {
            ((global::UnityEngine.Bindings.IBindingsHeaderProviderAttribute)GCHandledObjects.GCHandleToObject(instance)).Header = Marshal.PtrToStringUni(*(IntPtr*)args);
            return -1L;
        }
    }

    /// <summary>
    /// Gives each of the two IBindingsIsFreeFunctionProviderAttribute flags its own getter and
    /// setter; a call touches only its own flag.
    /// </summary>
    public sealed unsafe class FreeFunctionBridge : __n0b3ddcca6940037450863792
    {
        public static unsafe long GetHasExplicitThisNative(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Bindings.IBindingsIsFreeFunctionProviderAttribute)GCHandledObjects.GCHandleToObject(instance)).HasExplicitThis);
        }

        public static unsafe long GetIsFreeFunctionNative(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Bindings.IBindingsIsFreeFunctionProviderAttribute)GCHandledObjects.GCHandleToObject(instance)).IsFreeFunction);
        }

        /// <summary>
        /// Only the first byte at args counts: 0 gives false, and any other byte, such as 1 or
        /// 0xFF, gives true.
        /// </summary>
        public static unsafe long SetHasExplicitThisNative(long instance, long* args)
        {
            ((global::UnityEngine.Bindings.IBindingsIsFreeFunctionProviderAttribute)GCHandledObjects.GCHandleToObject(instance)).HasExplicitThis = *(sbyte*)args != 0;
            return -1L;
        }

        public static unsafe long SetIsFreeFunctionNative(long instance, long* args)
        {
            ((global::UnityEngine.Bindings.IBindingsIsFreeFunctionProviderAttribute)GCHandledObjects.GCHandleToObject(instance)).IsFreeFunction = *(sbyte*)args != 0;
            return -1L;
        }
    }

    /// <summary>
    /// Bridges IsThreadSafe with the same handle lookup and byte-to-bool rule as the other bool
    /// setters.
    /// </summary>
    public sealed unsafe class ThreadSafeBridge : __n0b3ddcca6940037450863792
    {
        public static unsafe long GetIsThreadSafeNative(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Bindings.IBindingsIsThreadSafeProviderAttribute)GCHandledObjects.GCHandleToObject(instance)).IsThreadSafe);
        }

        public static unsafe long SetIsThreadSafeNative(long instance, long* args)
        {
            ((global::UnityEngine.Bindings.IBindingsIsThreadSafeProviderAttribute)GCHandledObjects.GCHandleToObject(instance)).IsThreadSafe = *(sbyte*)args != 0;
            return -1L;
        }
    }

    /// <summary>
    /// Gets and sets Name on any IBindingsNameProviderAttribute implementer, marshalling strings
    /// the same way HeaderBridge does.
    /// </summary>
    public sealed unsafe class NameBridge : __n0b3ddcca6940037450863792
    {
        public static unsafe long GetNameNative(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Bindings.IBindingsNameProviderAttribute)GCHandledObjects.GCHandleToObject(instance)).Name);
        }

        public static unsafe long SetNameNative(long instance, long* args)
        {
            ((global::UnityEngine.Bindings.IBindingsNameProviderAttribute)GCHandledObjects.GCHandleToObject(instance)).Name = Marshal.PtrToStringUni(*(IntPtr*)args);
            return -1L;
        }
    }

    /// <summary>
    /// Works through IBindingsThrowsProviderAttribute, so it also reaches NativeThrowsAttribute.
    /// For that class it gives the same result as the class's own GetThrowsExceptionNative and
    /// SetThrowsExceptionNative.
    /// </summary>
    public sealed unsafe class ThrowsBridge : __n0b3ddcca6940037450863792
    {
        public static unsafe long GetThrowsExceptionNative(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Bindings.IBindingsThrowsProviderAttribute)GCHandledObjects.GCHandleToObject(instance)).ThrowsException);
        }

        public static unsafe long SetThrowsExceptionNative(long instance, long* args)
        {
            ((global::UnityEngine.Bindings.IBindingsThrowsProviderAttribute)GCHandledObjects.GCHandleToObject(instance)).ThrowsException = *(sbyte*)args != 0;
            return -1L;
        }
    }

    /// <summary>
    /// The cast succeeds only for objects implementing IBindingsWritableSelfProviderAttribute; the
    /// setter reads its flag from the first byte at args.
    /// </summary>
    public sealed unsafe class WritableSelfBridge : __n0b3ddcca6940037450863792
    {
        public static unsafe long GetWritableSelfNative(long instance, long* args)
        {
            return GCHandledObjects.ObjectToGCHandle(((global::UnityEngine.Bindings.IBindingsWritableSelfProviderAttribute)GCHandledObjects.GCHandleToObject(instance)).WritableSelf);
        }

        public static unsafe long SetWritableSelfNative(long instance, long* args)
        {
            ((global::UnityEngine.Bindings.IBindingsWritableSelfProviderAttribute)GCHandledObjects.GCHandleToObject(instance)).WritableSelf = *(sbyte*)args != 0;
            return -1L;
        }
    }

    /// <summary>
    /// Empty like the other numbered proxies; the factory base supplies all behaviour.
    /// </summary>
    public sealed unsafe class UnityTypeProxy4750 : __n0b3ddcca6940037450863792
    {
    }

    /// <summary>
    /// Like its neighbours through UnityTypeProxy4768, it is returned only for its own id in
    /// GetUnityType and adds nothing to the base.
    /// </summary>
    public sealed unsafe class UnityTypeProxy4759 : __n0b3ddcca6940037450863792
    {
    }

    public sealed unsafe class UnityTypeProxy4761 : __n0b3ddcca6940037450863792
    {
    }

    public sealed unsafe class UnityTypeProxy4762 : __n0b3ddcca6940037450863792
    {
    }

    public sealed unsafe class UnityTypeProxy4763 : __n0b3ddcca6940037450863792
    {
    }

    public sealed unsafe class UnityTypeProxy4764 : __n0b3ddcca6940037450863792
    {
    }

    public sealed unsafe class UnityTypeProxy4765 : __n0b3ddcca6940037450863792
    {
    }

    public sealed unsafe class UnityTypeProxy4766 : __n0b3ddcca6940037450863792
    {
    }

    public sealed unsafe class UnityTypeProxy4767 : __n0b3ddcca6940037450863792
    {
    }

    public sealed unsafe class UnityTypeProxy4768 : __n0b3ddcca6940037450863792
    {
    }
}

namespace UnityEngine.Internal
{
    /// <summary>
    /// Holds one static byte array shared across the process. It stays null until some code assigns
    /// it, so reads before then see null.
    /// </summary>
    internal static class ByteStore
    {
        internal static byte[] bytes;
    }
}
