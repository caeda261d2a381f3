/*
 * Maps an integer id to a newly created instance of one of the factory or placeholder classes and
 * hands it back as a GCHandle turned into an IntPtr. Each successful call allocates both a new
 * object and a new Normal handle, and nothing here ever frees either, so whoever receives the
 * pointer owns the handle and must free it with GCHandle.FromIntPtr(p).Free() or the object stays
 * reachable. Repeated calls with the same id give distinct objects and distinct handles. An id
 * with no matching case gives zero and allocates nothing.
 */
namespace UnityEngine.Internal
{
	/// <summary>
	/// Creates the factories for the script types known to Unity.
	/// </summary>
	public static class UnityTypeFactory
	{
		/// <summary>
		/// Creates the factory instance for a script type.
		/// </summary>
		/// <param name="id">Index of the script type.</param>
		/// <returns>
		/// GCHandle pointer to the new factory, or zero for an unknown index.
		/// </returns>
		public static System.IntPtr GetUnityType(int id)
		{
			// The ids run without gaps from 45 to 79, one class per id, 35 cases in all; changing
			// an existing id changes which class that number yields.
			switch (id) 
			{
				// GCHandle.Alloc with no handle type makes a Normal handle that keeps the new
				// FrameFactory alive until freed, and ToIntPtr turns the handle into the returned
				// pointer; for example, GetUnityType(45) returns a pointer whose handle's Target
				// is a FrameFactory.
				case 45: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.FrameFactory()));
				case 46: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NativeTypeH()));
				case 47: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NativeTypeI()));
				case 48: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NativeTypeJ()));
				case 49: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NativeTypeK()));
				case 50: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.EventFactory()));
				case 51: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.EventListFactory()));
				case 52: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NativeFrameFactory()));
				case 53: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NativeItemFactory()));
				case 54: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NativeRect3dFFactory()));
				// Ids 55 and 56 give PlainTypeS and PlainTypeT which, like the NativeType classes
				// at ids 46 to 49 and 79, declare only an empty constructor.
				case 55: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeS()));
				case 56: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeT()));
				case 57: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.AgapiFactory()));
				case 58: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.AgapiNativeFactory()));
				case 59: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeW()));
				case 60: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeAa()));
				case 61: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeAb()));
				case 62: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeAc()));
				case 63: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeAd()));
				case 64: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeAe()));
				case 65: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeAf()));
				case 66: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeAg()));
				case 67: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeAh()));
				case 68: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeAi()));
				case 69: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeAj()));
				case 70: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PathEventFactory()));
				case 71: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeAl()));
				case 72: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeAm()));
				case 73: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PoseEventFactory()));
				case 74: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeAo()));
				case 75: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlainTypeAp()));
				case 76: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.Rect3dFFactory()));
				case 77: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.TransitionEventFactory()));
				// Id 78 gives UnityAgapiFactory, whose products are separate objects from the
				// UnityAgapi.Instance singleton.
				case 78: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityAgapiFactory()));
				case 79: return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NativeTypeAu()));
				// Any id outside 45 to 79, including zero and negative values, returns
				// IntPtr.Zero, so callers must check for zero before passing the value to
				// GCHandle.FromIntPtr, which throws on a zero pointer.
				default:
					return (System.IntPtr)0;
			}
		}
	}
}
