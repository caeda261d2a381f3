/*
 * Forwards managed property reads and writes on joint, wheel collider and cloth objects, plus one
 * GUI settings query, to the matching methods in PInvokeCalls. Every instance wrapper turns its
 * object argument into the native pointer held in m_CachedPtr, or IntPtr.Zero for null, passes the
 * caller's data pointer straight through, and gets back an error code in __exception. A nonzero
 * code is a GC handle to a managed Exception, which the wrapper resolves, releases and then
 * throws, so a native failure reaches the managed caller as an ordinary exception. The wrappers
 * keep no state of their own and can be called in any order.
 */
using System;
using WinRTBridge;

namespace UnityEngineProxy
{
    public static partial class InternalCalls 
    {
        /// <summary>
        /// paramValue is handed on untouched: the wrapper neither allocates, fills nor frees the
        /// memory it points at. The caller must point it at the value to send and keep that memory
        /// alive and unmoved until the call returns, since the native method receives only the raw
        /// address.
        /// </summary>
        public static void CharacterJoint_CUSTOM_set_swing1Limit_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.CharacterJoint_CUSTOM_set_swing1Limit_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// The method returns nothing in C#, so the caller learns the result only by reading the
        /// memory behind ret after a normal return. ret must therefore point at writable storage
        /// that the caller owns for the whole call; the wrapper never touches that storage itself.
        /// </summary>
        public static void CharacterJoint_CUSTOM_get_swing2Limit_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.CharacterJoint_CUSTOM_get_swing2Limit_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// __exception starts at 0, and only a nonzero value after the call counts as an error. For
        /// example, a returned handle h is first turned into its Exception, then h is released,
        /// then the exception is thrown. Freeing before resolving would leave nothing to look up,
        /// and throwing before freeing would skip the release.
        /// </summary>
        public static void CharacterJoint_CUSTOM_set_swing2Limit_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.CharacterJoint_CUSTOM_set_swing2Limit_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// When self is null, the native method receives IntPtr.Zero instead of a
        /// NullReferenceException being raised here. How a zero pointer is treated is left to the
        /// native side, and any error it reports comes back through __exception like any other.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_get_secondaryAxis_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_secondaryAxis_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// The pointer is read from m_CachedPtr at the moment of each call and is not stored
        /// anywhere. A wrapper therefore always uses whatever value the object holds at that time,
        /// and a zero cached pointer on a live object is passed on exactly as a null self would be.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_set_secondaryAxis_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_secondaryAxis_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// A native failure never comes back as an error value. The only outcomes are a normal
        /// return, with __exception still 0, or a thrown exception. Callers therefore handle
        /// failure with try and catch rather than by checking a result.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_get_linearLimitSpring_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_linearLimitSpring_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_linearLimitSpring_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_linearLimitSpring_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// The object behind the handle is cast to Exception and thrown as it is, without being
        /// wrapped. Callers therefore catch the exact exception type it has, not a generic interop
        /// error, and a catch clause for a specific type works as it would for managed code.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_get_angularXLimitSpring_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_angularXLimitSpring_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_angularXLimitSpring_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_angularXLimitSpring_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// A new wrapper should keep this shape: native pointer first, data pointer second, out
        /// __exception last, followed by the same resolve, free and throw block. The call names its
        /// PInvokeCalls method directly, so the wrapper name and that method name have to change
        /// together.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_get_angularYZLimitSpring_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_angularYZLimitSpring_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_angularYZLimitSpring_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_angularYZLimitSpring_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// This getter and the setter after it differ only in the native method they call and in
        /// the role of their pointer: ret is written by the native side, while paramValue is read
        /// by it. Both are IntPtr, so passing a getter's buffer to a setter, or the reverse, is not
        /// caught at compile time.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_get_linearLimit_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_linearLimit_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_linearLimit_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_linearLimit_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// On a failing call, the exception is thrown before the method returns, and nothing here
        /// guarantees what the memory behind ret then holds. A caller that catches the exception
        /// should not rely on the buffer's contents from that call.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_get_lowAngularXLimit_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_lowAngularXLimit_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_lowAngularXLimit_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_lowAngularXLimit_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// Each wrapper makes exactly one native call, with no retry or fallback on error. A handle
        /// read into __exception is resolved and released once within that call, so this code
        /// cannot throw the same handle value twice.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_get_highAngularXLimit_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_highAngularXLimit_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_highAngularXLimit_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_highAngularXLimit_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// The wrappers are static and read or write no fields of this class, so concurrent calls
        /// cannot interfere with each other through it. Any rule about which threads may call a
        /// native method has to come from the native side, because nothing here enforces one.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_get_angularYLimit_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_angularYLimit_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_angularYLimit_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_angularYLimit_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// __exception is declared and zeroed inside each wrapper, so an error left over from one
        /// call cannot leak into the next. Every invocation starts from a clean 0 and looks only at
        /// what its own native call wrote.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_get_angularZLimit_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_angularZLimit_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_angularZLimit_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_angularZLimit_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// self is typed object, so the compiler accepts any argument, and the type check happens
        /// only in the runtime cast. For example, passing a string throws InvalidCastException
        /// before any native call is made, while passing null skips the cast and sends IntPtr.Zero.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_get_targetPosition_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_targetPosition_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_targetPosition_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_targetPosition_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// A long is wide enough to hold a pointer-sized handle in both 32-bit and 64-bit
        /// processes. The value is treated as a handle only when it is nonzero, and zero always
        /// means success here.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_get_targetVelocity_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_targetVelocity_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_targetVelocity_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_targetVelocity_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// The xDrive, yDrive and zDrive pairs that follow are identical apart from the native
        /// method name. None of the wrappers share a helper, so a change to the error handling has
        /// to be made in every wrapper by hand, including the float query at the end.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_get_xDrive_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_xDrive_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_xDrive_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_xDrive_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_get_yDrive_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_yDrive_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_yDrive_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_yDrive_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_get_zDrive_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_zDrive_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_zDrive_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_zDrive_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// ret is not validated. Whatever pointer the caller passes, including IntPtr.Zero, goes to
        /// the native method unchanged, so any check on the buffer belongs either to the caller or
        /// to the native side.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_get_targetRotation_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_targetRotation_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_targetRotation_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_targetRotation_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// The handle is released on the same path that reads it, so every error path that reaches
        /// the throw has already freed its handle. A caller catching the exception therefore has no
        /// handle of its own to clean up.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_get_targetAngularVelocity_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_targetAngularVelocity_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_targetAngularVelocity_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_targetAngularVelocity_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_get_angularXDrive_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_angularXDrive_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_angularXDrive_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_angularXDrive_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_get_angularYZDrive_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_angularYZDrive_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_angularYZDrive_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_angularYZDrive_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// Nothing is cached on the managed side, so each get makes a fresh native call through the
        /// object's current pointer rather than returning a value remembered from an earlier set.
        /// </summary>
        public static void ConfigurableJoint_CUSTOM_get_slerpDrive_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_get_slerpDrive_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void ConfigurableJoint_CUSTOM_set_slerpDrive_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.ConfigurableJoint_CUSTOM_set_slerpDrive_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// The wheel collider wrappers use the same protocol as the joint wrappers above. On the
        /// managed side self is checked only as a UnityEngine.Object and not as any more specific
        /// type, so a pointer from any UnityEngine.Object gets through the cast.
        /// </summary>
        public static void WheelCollider_CUSTOM_get_center_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.WheelCollider_CUSTOM_get_center_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void WheelCollider_CUSTOM_set_center_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.WheelCollider_CUSTOM_set_center_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void WheelCollider_CUSTOM_get_suspensionSpring_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.WheelCollider_CUSTOM_get_suspensionSpring_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void WheelCollider_CUSTOM_set_suspensionSpring_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.WheelCollider_CUSTOM_set_suspensionSpring_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// Each friction getter and setter passes its pointer straight through, just as the
        /// suspension pair does. The caller keeps ownership of the buffer in both directions and
        /// must keep it valid until the call returns, whether the call ends normally or with an
        /// exception.
        /// </summary>
        public static void WheelCollider_CUSTOM_get_forwardFriction_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.WheelCollider_CUSTOM_get_forwardFriction_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void WheelCollider_CUSTOM_set_forwardFriction_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.WheelCollider_CUSTOM_set_forwardFriction_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void WheelCollider_CUSTOM_get_sidewaysFriction_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.WheelCollider_CUSTOM_get_sidewaysFriction_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void WheelCollider_CUSTOM_set_sidewaysFriction_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.WheelCollider_CUSTOM_set_sidewaysFriction_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// The cloth wrappers handle self exactly like the others. The only wrapper here with no
        /// self argument is the static settings query at the end, which therefore has no pointer
        /// lookup and no cast that could fail.
        /// </summary>
        public static void Cloth_CUSTOM_get_externalAcceleration_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.Cloth_CUSTOM_get_externalAcceleration_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        public static void Cloth_CUSTOM_set_externalAcceleration_Injected(object self, IntPtr paramValue) { long __exception = 0; PInvokeCalls.Cloth_CUSTOM_set_externalAcceleration_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, paramValue, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// This is the last wrapper that returns its data through a caller-supplied pointer. The
        /// float query after it returns its value directly, and that value is discarded if
        /// __exception is nonzero, so code moving between the two styles must change how it
        /// receives the result.
        /// </summary>
        public static void Cloth_CUSTOM_get_randomAcceleration_Injected(object self, IntPtr ret) { long __exception = 0; PInvokeCalls.Cloth_CUSTOM_get_randomAcceleration_Injected(self != null ? ((UnityEngine.Object)self).m_CachedPtr : IntPtr.Zero, ret, out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return; } 
        /// <summary>
        /// A static call: no object is sent, and the native speed comes back as the result.
        /// </summary>
        public static float GUISettings_CUSTOM_Internal_GetCursorFlashSpeed() { long __exception = 0; float ret = PInvokeCalls.GUISettings_CUSTOM_Internal_GetCursorFlashSpeed(out __exception); if (__exception != 0) { var ex = (Exception)GCHandledObjects.GCHandleToObject(__exception); GCHandledObjects.FreeRetainedGCHandledObject(__exception); throw ex; } return ret; } 
    }
}
