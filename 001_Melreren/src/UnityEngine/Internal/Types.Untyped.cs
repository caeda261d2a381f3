// untyped.factory (auto-generated; do not modify)
namespace UnityEngine.Internal
{
    /// <summary>
    /// A single static byte array, null until something assigns it; because it is a static field it
    /// is shared by every thread and caller, and nothing here locks around it.
    /// </summary>
    internal static class InternalBuffers
    {
        internal static byte[] buffer;
    }
}
namespace UnityEngine.Internal.Types
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using Melreren;
    using UE = UnityEngine;
    using UI = UnityEngine.Internal;

    /// <summary>
    /// Both creation paths wrap the same native pointer; args is not used, so the
    /// default-constructor path builds the same object as CreateInstance.
    /// </summary>
    public sealed class FrameFactory : UI.__n0b3ddcca6940037450863792
    {
        /// <summary>
        /// Unlike most factories in this group, FrameFactory declares no constructor of its own, so
        /// it only has the implicit public parameterless one.
        /// </summary>
        public override object CreateInstance(UIntPtr ptr)
        {
            // The result comes back typed as object, so a caller must cast it to
            // Melreren.Agapi.Frame before use.
            return new Melreren.Agapi.Frame(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, Int64* args)
        {
            return new Melreren.Agapi.Frame(ptr);
        }
    }

    /// <summary>
    /// Like NativeTypeI, NativeTypeJ, NativeTypeK and NativeTypeAu, this class declares only an
    /// empty public constructor and overrides neither creation method, so what it creates depends
    /// entirely on the base class.
    /// </summary>
    public sealed class NativeTypeH : UI.__n0b3ddcca6940037450863792
    {
        public NativeTypeH()
        {
        }
    }

    public sealed class NativeTypeI : UI.__n0b3ddcca6940037450863792
    {
        public NativeTypeI()
        {
        }
    }

    public sealed class NativeTypeJ : UI.__n0b3ddcca6940037450863792
    {
        public NativeTypeJ()
        {
        }
    }

    public sealed class NativeTypeK : UI.__n0b3ddcca6940037450863792
    {
        public NativeTypeK()
        {
        }
    }

    public sealed class NativeTypeAu : UI.__n0b3ddcca6940037450863792
    {
        public NativeTypeAu()
        {
        }
    }

    /// <summary>
    /// Both methods here ignore ptr as well as args and return a fresh AgapiNative.Event from its
    /// parameterless constructor, so every call yields a new, separate object that the native
    /// pointer never reaches.
    /// </summary>
    public sealed class EventFactory : UI.__n0b3ddcca6940037450863792
    {
        public EventFactory()
        {
        }

        public override object CreateInstance(UIntPtr ptr)
        {
            return new Melreren.AgapiNative.Event();
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, Int64* args)
        {
            return new Melreren.AgapiNative.Event();
        }
    }

    /// <summary>
    /// Same shape as EventFactory: ptr and args are both dropped and a new AgapiNative.EventList is
    /// built with no arguments on each call.
    /// </summary>
    public sealed class EventListFactory : UI.__n0b3ddcca6940037450863792
    {
        public EventListFactory()
        {
        }

        public override object CreateInstance(UIntPtr ptr)
        {
            return new Melreren.AgapiNative.EventList();
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, Int64* args)
        {
            return new Melreren.AgapiNative.EventList();
        }
    }

    /// <summary>
    /// Builds AgapiNative.Frame, not Agapi.Frame; unlike FrameFactory, the pointer is never passed
    /// on.
    /// </summary>
    public sealed class NativeFrameFactory : UI.__n0b3ddcca6940037450863792
    {
        public NativeFrameFactory()
        {
        }

        public override object CreateInstance(UIntPtr ptr)
        {
            return new Melreren.AgapiNative.Frame();
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, Int64* args)
        {
            return new Melreren.AgapiNative.Frame();
        }
    }

    /// <summary>
    /// Same parameterless pattern as EventFactory, producing a new AgapiNative.Item on each call.
    /// </summary>
    public sealed class NativeItemFactory : UI.__n0b3ddcca6940037450863792
    {
        public NativeItemFactory()
        {
        }

        public override object CreateInstance(UIntPtr ptr)
        {
            return new Melreren.AgapiNative.Item();
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, Int64* args)
        {
            return new Melreren.AgapiNative.Item();
        }
    }

    /// <summary>
    /// Builds AgapiNative.Rect3dF with no arguments, while Rect3dFFactory further down builds the
    /// separate type Melreren.Rect3dF from ptr; the two are easy to confuse.
    /// </summary>
    public sealed class NativeRect3dFFactory : UI.__n0b3ddcca6940037450863792
    {
        public NativeRect3dFFactory()
        {
        }

        public override object CreateInstance(UIntPtr ptr)
        {
            return new Melreren.AgapiNative.Rect3dF();
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, Int64* args)
        {
            return new Melreren.AgapiNative.Rect3dF();
        }
    }

    /// <summary>
    /// Declares only an empty constructor, so creation behaviour comes entirely from
    /// the factory base class. The same holds for every PlainType class below.
    /// </summary>
    public sealed class PlainTypeS : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeS()
        {
        }
    }

    public sealed class PlainTypeT : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeT()
        {
        }
    }

    /// <summary>
    /// Unlike the pointer-only wrappers, the default-constructor path forwards args to the
    /// two-argument constructor; AgapiNativeFactory and UnityAgapiFactory do the same.
    /// </summary>
    public sealed class AgapiFactory : UI.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(UIntPtr ptr)
        {
            // Only the pointer-taking Agapi constructor is used on this path; the two-argument one
            // is reached only through the method below.
            return new Melreren.Agapi(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, Int64* args)
        {
            // The args pointer itself is handed over, so the memory it points to has to stay valid
            // for as long as that constructor reads it.
            return new Melreren.Agapi(ptr, args);
        }
    }

    public sealed class AgapiNativeFactory : UI.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(UIntPtr ptr)
        {
            return new Melreren.AgapiNative(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, Int64* args)
        {
            return new Melreren.AgapiNative(ptr, args);
        }
    }

    public sealed class PlainTypeW : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeW()
        {
        }
    }

    public sealed class PlainTypeAa : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeAa()
        {
        }
    }

    public sealed class PlainTypeAb : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeAb()
        {
        }
    }

    public sealed class PlainTypeAc : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeAc()
        {
        }
    }

    public sealed class PlainTypeAd : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeAd()
        {
        }
    }

    public sealed class PlainTypeAe : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeAe()
        {
        }
    }

    public sealed class PlainTypeAf : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeAf()
        {
        }
    }

    public sealed class PlainTypeAg : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeAg()
        {
        }
    }

    public sealed class PlainTypeAh : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeAh()
        {
        }
    }

    public sealed class PlainTypeAi : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeAi()
        {
        }
    }

    public sealed class PlainTypeAj : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeAj()
        {
        }
    }

    /// <summary>
    /// Follows the FrameFactory pattern: both methods pass ptr to the PathEvent constructor and
    /// ignore args; PoseEventFactory, Rect3dFFactory and TransitionEventFactory are built the same
    /// way.
    /// </summary>
    public sealed class PathEventFactory : UI.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(UIntPtr ptr)
        {
            return new Melreren.PathEvent(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, Int64* args)
        {
            return new Melreren.PathEvent(ptr);
        }
    }

    public sealed class PlainTypeAl : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeAl()
        {
        }
    }

    public sealed class PlainTypeAm : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeAm()
        {
        }
    }

    public sealed class PoseEventFactory : UI.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(UIntPtr ptr)
        {
            return new Melreren.PoseEvent(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, Int64* args)
        {
            return new Melreren.PoseEvent(ptr);
        }
    }

    public sealed class PlainTypeAo : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeAo()
        {
        }
    }

    public sealed class PlainTypeAp : UI.__n0b3ddcca6940037450863792
    {
        public PlainTypeAp()
        {
        }
    }

    public sealed class Rect3dFFactory : UI.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(UIntPtr ptr)
        {
            return new Melreren.Rect3dF(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, Int64* args)
        {
            return new Melreren.Rect3dF(ptr);
        }
    }

    public sealed class TransitionEventFactory : UI.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(UIntPtr ptr)
        {
            return new Melreren.TransitionEvent(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, Int64* args)
        {
            return new Melreren.TransitionEvent(ptr);
        }
    }

    /// <summary>
    /// The two paths build different objects: CreateInstance goes through the one-argument
    /// constructor, which forwards the handle to base(handle), while the args path chains to the
    /// private parameterless constructor, so neither handle nor args reaches Agapi there; neither
    /// path touches the Instance singleton.
    /// </summary>
    public sealed class UnityAgapiFactory : UI.__n0b3ddcca6940037450863792
    {
        public override object CreateInstance(UIntPtr ptr)
        {
            return new Melreren.UnityAgapi(ptr);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr ptr, Int64* args)
        {
            return new Melreren.UnityAgapi(ptr, args);
        }
    }
}
namespace Melreren
{
	using System;

	public partial class UnityAgapi : Agapi
	{
		/// <summary>
		/// Only this constructor passes the handle to Agapi; the private one and the two-argument
		/// one call base() with nothing.
		/// </summary>
		protected internal UnityAgapi(System.UIntPtr handle) : base (handle) { }
		/// <summary>
		/// Each Invoke method in this group turns instance from a GC handle value back into the
		/// UnityAgapi object, reads argument i from the 64-bit slot at args + i, returns -1 for a
		/// void call, and otherwise wraps the result in a new GC handle with ObjectToGCHandle.
		/// </summary>
		public static unsafe Int64 InvokeRunWithToken(Int64 instance, Int64* args) { ((Melreren.UnityAgapi)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).RunWithToken(); return -1; }
		public static unsafe Int64 InvokeAbort(Int64 instance, Int64* args) { ((Melreren.UnityAgapi)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Abort(); return -1; }
		/// <summary>
		/// Static, so instance is ignored; every value of err ends in an exception inside
		/// CheckLicenseError, since values under 0x1000 and values from 0x1000 up both throw, so
		/// the exception is what this call reports rather than -1.
		/// </summary>
		public static unsafe Int64 InvokeCheckLicenseError(Int64 instance, Int64* args) { UnityAgapi.CheckLicenseError(*(((Int64*)(args + 0)))); return -1; }
		/// <summary>
		/// The slot holds a handle to a pinned Color32 array; each pixel becomes (r + 2g + b)
		/// &gt;&gt; 2, so r=100, g=50, b=10 gives 210 &gt;&gt; 2 = 52.
		/// </summary>
		public static unsafe Int64 InvokeColor32ToY(Int64 instance, Int64* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(Melreren.UnityAgapi.Color32ToY((UnityEngine.Color32[])WinRTBridge.GCHandledObjects.GCHandleToPinnedArrayObject(*(((Int64*)(args + 0)))))); }
		/// <summary>
		/// Returns -1 at once because Detect only starts a background task; events appear later
		/// when Update sees isDone and calls OnFinished.
		/// </summary>
		public static unsafe Int64 InvokeDetect(Int64 instance, Int64* args) { ((Melreren.UnityAgapi)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Detect((Melreren.Agapi.Frame)WinRTBridge.GCHandledObjects.GCHandleToObject(*(((Int64*)(args + 0))))); return -1; }
		public static unsafe Int64 InvokeDisableMotionPathRegistrations(Int64 instance, Int64* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.UnityAgapi)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).DisableMotionPathRegistrations()); }
		public static unsafe Int64 InvokeEnableMotionPathRegistrations(Int64 instance, Int64* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.UnityAgapi)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).EnableMotionPathRegistrations()); }
		/// <summary>
		/// Static, so instance is ignored; the first call creates the singleton, and later calls
		/// wrap the same object in a new handle.
		/// </summary>
		public static unsafe Int64 InvokeGetInstance(Int64 instance, Int64* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(Melreren.UnityAgapi.Instance); }
		public static unsafe Int64 InvokeGetIsDone(Int64 instance, Int64* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.UnityAgapi)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).isDone); }
		public static unsafe Int64 InvokeGetIsRunning(Int64 instance, Int64* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.UnityAgapi)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).isRunning); }
		/// <summary>
		/// The slot holds a pointer to a UTF-16 string read with PtrToStringUni; exceptions thrown
		/// by CheckLicenseError inside Init are not caught here and leave through this call.
		/// </summary>
		public static unsafe Int64 InvokeInit(Int64 instance, Int64* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(Melreren.UnityAgapi.Init(System.Runtime.InteropServices.Marshal.PtrToStringUni(*(((System.IntPtr*)(args + 0)))))); }
		public static unsafe Int64 InvokeOnFinished(Int64 instance, Int64* args) { ((Melreren.UnityAgapi)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnFinished(); return -1; }
		/// <summary>
		/// Each enum argument is read as an Int32 from the first four bytes of its own 8-byte slot,
		/// because args is an Int64 pointer and args + 1 steps by eight bytes.
		/// </summary>
		public static unsafe Int64 InvokeRegisterPath(Int64 instance, Int64* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.UnityAgapi)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).RegisterPath((Melreren.Pose)(*(((Int32*)(args + 0)))), (Melreren.ItemOrientation)(*(((Int32*)(args + 1)))), (Melreren.Path)(*(((Int32*)(args + 2)))))); }
		/// <summary>
		/// The slot holds a pointer to a CancellationToken, which is dereferenced and passed by
		/// value; Run then executes on the calling thread, outside any task started by Detect, and
		/// sets isDone and isRunning when it finishes.
		/// </summary>
		public static unsafe Int64 InvokeRun(Int64 instance, Int64* args) { ((Melreren.UnityAgapi)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Run(*(((System.Threading.CancellationToken*)(*(((System.IntPtr*)(args + 0))))))); return -1; }
		/// <summary>
		/// Reads one signed byte from the slot, so any nonzero byte means true; the setter takes
		/// the same lock as the getter.
		/// </summary>
		public static unsafe Int64 InvokeSetIsDone(Int64 instance, Int64* args) { ((Melreren.UnityAgapi)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).isDone = ((*(((sbyte*)(args + 0))))) != 0; return -1; }
		public static unsafe Int64 InvokeSetIsRunning(Int64 instance, Int64* args) { ((Melreren.UnityAgapi)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).isRunning = ((*(((sbyte*)(args + 0))))) != 0; return -1; }
		public static unsafe Int64 InvokeUnregisterAllPaths(Int64 instance, Int64* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.UnityAgapi)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).UnregisterAllPaths()); }
		public static unsafe Int64 InvokeUnregisterPath(Int64 instance, Int64* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.UnityAgapi)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).UnregisterPath((Melreren.Pose)(*(((Int32*)(args + 0)))), (Melreren.ItemOrientation)(*(((Int32*)(args + 1)))), (Melreren.Path)(*(((Int32*)(args + 2)))))); }
		/// <summary>
		/// The returned handle wraps Update's bool, which is true when no detection is running.
		/// </summary>
		public static unsafe Int64 InvokeUpdate(Int64 instance, Int64* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Melreren.UnityAgapi)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Update()); }
	}
}
namespace Melreren
{
	using System;

	public static partial class UnityExtensions
	{
		/// <summary>
		/// The extension method is called as a plain static method on the PoseEvent taken from the
		/// slot; the position divides each camera component by 1000 and negates Y.
		/// </summary>
		public static unsafe Int64 InvokeGetPosition(Int64 instance, Int64* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(Melreren.UnityExtensions.GetPosition((Melreren.PoseEvent)WinRTBridge.GCHandledObjects.GCHandleToObject(*(((Int64*)(args + 0)))))); }
		/// <summary>
		/// Rotation is rebuilt as (q[0], -q[3], -q[2], q[1]) from the event's camera quaternion,
		/// wrapped in a new handle.
		/// </summary>
		public static unsafe Int64 InvokeGetRotation(Int64 instance, Int64* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(Melreren.UnityExtensions.GetRotation((Melreren.PoseEvent)WinRTBridge.GCHandledObjects.GCHandleToObject(*(((Int64*)(args + 0)))))); }
	}
}
