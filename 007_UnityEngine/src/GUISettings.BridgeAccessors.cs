/*
 * Static accessors give callers outside the class read and write access to GUISettings, with the
 * instance passed either as an object or as an Int64 handle. The object-typed pairs work on the
 * backing fields directly, so they skip any property logic, and they reach colour channels by
 * index. The Int64-typed entries get the GUISettings from GCHandledObjects.GCHandleToObject and
 * unpack their arguments from args, one 8-byte slot per argument. Getters hand results back
 * through ObjectToGCHandle, while setters and serialization calls return -1.
 */
using System;

using WinRTBridge;

namespace UnityEngine
{
    partial class GUISettings
    {
		/// <summary>
		/// Reads the raw field. The cast throws InvalidCastException when instance is another type,
		/// and a null instance fails with NullReferenceException on the field access.
		/// </summary>
		public static bool wq(object instance) { return ((GUISettings)instance).m_DoubleClickSelectsWord; }
		public static void wr(object instance, bool value) { ((GUISettings)instance).m_DoubleClickSelectsWord = value; }
		public static bool ws(object instance) { return ((GUISettings)instance).m_TripleClickSelectsLine; }
		public static void wt(object instance, bool value) { ((GUISettings)instance).m_TripleClickSelectsLine = value; }
		/// <summary>
		/// Index picks a channel: 0 is r, 1 is g, 2 is b and 3 is a. Any other value, such as 4 or
		/// -1, throws ArgumentOutOfRangeException.
		/// </summary>
		public static float wu(object instance, int index) { ref var field = ref ((GUISettings)instance).m_CursorColor; switch (index) { case 0: return field.r; case 1: return field.g; case 2: return field.b; case 3: return field.a; default: throw new ArgumentOutOfRangeException("index"); } }
		/// <summary>
		/// The ref local aliases the stored m_CursorColor, so setting one channel changes the field
		/// itself and leaves the other three as they were. Working on a copy would lose the write.
		/// </summary>
		public static void wv(object instance, float value, int index) { ref var field = ref ((GUISettings)instance).m_CursorColor; switch (index) { case 0: field.r = value; break; case 1: field.g = value; break; case 2: field.b = value; break; case 3: field.a = value; break; default: throw new ArgumentOutOfRangeException("index"); } }
		/// <summary>
		/// Returns the stored value even when it is negative. This differs from xb, which goes
		/// through the cursorFlashSpeed property.
		/// </summary>
		public static float ww(object instance) { return ((GUISettings)instance).m_CursorFlashSpeed; }
		public static void wx(object instance, float value) { ((GUISettings)instance).m_CursorFlashSpeed = value; }
		public static float wy(object instance, int index) { ref var field = ref ((GUISettings)instance).m_SelectionColor; switch (index) { case 0: return field.r; case 1: return field.g; case 2: return field.b; case 3: return field.a; default: throw new ArgumentOutOfRangeException("index"); } }
		public static void wz(object instance, float value, int index) { ref var field = ref ((GUISettings)instance).m_SelectionColor; switch (index) { case 0: field.r = value; break; case 1: field.g = value; break; case 2: field.b = value; break; case 3: field.a = value; break; default: throw new ArgumentOutOfRangeException("index"); } }
		public unsafe static Int64 xa(Int64 instance, Int64* args) { return GCHandledObjects.ObjectToGCHandle(((GUISettings)GCHandledObjects.GCHandleToObject(instance)).cursorColor); }
		/// <summary>
		/// Because this goes through the property, a stored -1 comes back as the
		/// Internal_GetCursorFlashSpeed() result and not as -1.
		/// </summary>
		public unsafe static Int64 xb(Int64 instance, Int64* args) { return GCHandledObjects.ObjectToGCHandle(((GUISettings)GCHandledObjects.GCHandleToObject(instance)).cursorFlashSpeed); }
		public unsafe static Int64 xc(Int64 instance, Int64* args) { return GCHandledObjects.ObjectToGCHandle(((GUISettings)GCHandledObjects.GCHandleToObject(instance)).doubleClickSelectsWord); }
		public unsafe static Int64 xd(Int64 instance, Int64* args) { return GCHandledObjects.ObjectToGCHandle(((GUISettings)GCHandledObjects.GCHandleToObject(instance)).selectionColor); }
		public unsafe static Int64 xe(Int64 instance, Int64* args) { return GCHandledObjects.ObjectToGCHandle(((GUISettings)GCHandledObjects.GCHandleToObject(instance)).tripleClickSelectsLine); }
		/// <summary>
		/// Ignores both instance and args and returns the native speed directly.
		/// </summary>
		public unsafe static Int64 xf(Int64 instance, Int64* args) { return GCHandledObjects.ObjectToGCHandle(GUISettings.Internal_GetCursorFlashSpeed()); }
		/// <summary>
		/// The float is read from the first bytes of slot 0 as raw bits, with no conversion from
		/// Int64. Skipping the property's check is not possible here, so a negative value makes
		/// later reads return the native speed.
		/// </summary>
		public unsafe static Int64 xh(Int64 instance, Int64* args) /* setter for cursorFlashSpeed */ { ((GUISettings)GCHandledObjects.GCHandleToObject(instance)).cursorFlashSpeed = *(float*)(args + 0); return -1; }
		/// <summary>
		/// Only the first byte of the slot counts. 0 gives false, and any other value, such as 1 or
		/// -1, gives true.
		/// </summary>
		public unsafe static Int64 xi(Int64 instance, Int64* args) /* setter for doubleClickSelectsWord */ { ((GUISettings)GCHandledObjects.GCHandleToObject(instance)).doubleClickSelectsWord = *(System.SByte*)(args + 0) != 0; return -1; }
		public unsafe static Int64 xk(Int64 instance, Int64* args) /* setter for tripleClickSelectsLine */ { ((GUISettings)GCHandledObjects.GCHandleToObject(instance)).tripleClickSelectsLine = *(System.SByte*)(args + 0) != 0; return -1; }
		/// <summary>
		/// Slot 0 holds depth as an int and slot 1 holds cloningObject as a byte. The same layout
		/// serves all five serialization entry points here.
		/// </summary>
		public unsafe static Int64 xl(Int64 instance, Int64* args) { ((GUISettings)GCHandledObjects.GCHandleToObject(instance)).Unity_Deserialize(*(int*)(args + 0), *(System.SByte*)(args + 1) != 0); return -1; }
		public unsafe static Int64 xm(Int64 instance, Int64* args) { ((GUISettings)GCHandledObjects.GCHandleToObject(instance)).Unity_NamedDeserialize(*(int*)(args + 0), *(System.SByte*)(args + 1) != 0); return -1; }
		public unsafe static Int64 xn(Int64 instance, Int64* args) { ((GUISettings)GCHandledObjects.GCHandleToObject(instance)).Unity_NamedSerialize(*(int*)(args + 0), *(System.SByte*)(args + 1) != 0); return -1; }
		public unsafe static Int64 xo(Int64 instance, Int64* args) { ((GUISettings)GCHandledObjects.GCHandleToObject(instance)).Unity_RemapPPtrs(*(int*)(args + 0), *(System.SByte*)(args + 1) != 0); return -1; }
		public unsafe static Int64 xp(Int64 instance, Int64* args) { ((GUISettings)GCHandledObjects.GCHandleToObject(instance)).Unity_Serialize(*(int*)(args + 0), *(System.SByte*)(args + 1) != 0); return -1; }
}
}
