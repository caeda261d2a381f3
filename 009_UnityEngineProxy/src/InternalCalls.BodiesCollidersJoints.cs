/*
 * Forwards physics property reads, property writes and move requests for rigidbodies, colliders,
 * character controllers, constant forces and joints from managed callers to PInvokeCalls entries
 * of the same names. Each method resolves the object passed as self to its m_CachedPtr value, or
 * IntPtr.Zero for null. It then passes that value on with a raw value pointer, or with a second
 * object resolved the same way, and receives a long handle through an out argument. A non-zero
 * handle is resolved through WinRTBridge.GCHandledObjects into an exception object, released and
 * rethrown. No method reads or writes a field, so a call carries nothing over to the next one and
 * the methods need no set order.
 */
using UnityEngine;

namespace UnityEngineProxy
{
    public static partial class InternalCalls
    {
        /// <summary>
        /// Each method in this class forwards one engine call to the native side through
        /// PInvokeCalls and turns a native error back into a managed exception. They all follow the
        /// same three steps: resolve the native pointer, make the call, then check the exception
        /// handle. A change to one step should be made in every method.
        /// </summary>
        public static void Rigidbody_CUSTOM_get_rotation_Injected(object self, System.IntPtr ret)
        {
            // The local starts at 0, and the test below treats 0 as "no exception". Because the
            // native call takes it as an out argument, the value written there replaces this
            // starting value before the test runs.
            long gcHandleToAllocatedException = 0;
            // self is cast to UnityEngine.Object only when it is not null. A null self reaches the
            // native call as IntPtr.Zero without a NullReferenceException being thrown here. A
            // non-null object of any other type throws InvalidCastException at this cast, before
            // any native code runs.
            PInvokeCalls.Rigidbody_CUSTOM_get_rotation_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            // Only exactly 0 skips the block. Any other value, for example 1 or -1, is taken as a
            // handle and enters it. When the handle is 0 the method simply returns, and ret is
            // left to whatever the native call did with it.
            if (gcHandleToAllocatedException != 0)
            {
                    // The handle is turned back into its object before it is released. The
                    // exception reference is therefore already held in ex when the next line gives
                    // up the retained handle.
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    // The release has to sit before the throw because no statement after a throw
                    // runs. If it were placed after the throw, the handle would stay retained on
                    // every failing call.
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    // The object thrown is the one resolved from the native handle, so callers
                    // catch that object's own exception type and message.
                    throw ex;
            }
        }

        /// <summary>
        /// paramValue is handed on as a bare address. The method neither reads, checks nor copies
        /// what it points to, so that memory must still hold the new rotation when the PInvokeCalls
        /// entry is reached.
        /// </summary>
        public static void Rigidbody_CUSTOM_set_rotation_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            // Argument order matches the getter: the resolved self pointer, then the address, then
            // the out handle. Only the PInvokeCalls entry differs between the get and set forms.
            PInvokeCalls.Rigidbody_CUSTOM_set_rotation_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            // Same rule as every method here: 0 means the call finished without an exception, and
            // any other value must be a handle to an exception object.
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// position is treated exactly like a setter's value pointer: it is passed through unread.
        /// The method returns nothing, so a failure shows up only as the rethrown exception.
        /// </summary>
        public static void Rigidbody_CUSTOM_MovePosition_Injected(object self, System.IntPtr position)
        {
            long gcHandleToAllocatedException = 0;
            // self is typed object, so the compiler checks nothing about it. The
            // UnityEngine.Object requirement is enforced only by the runtime cast in this
            // argument.
            PInvokeCalls.Rigidbody_CUSTOM_MovePosition_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, position, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// rot follows the same pass-through rule as position above, and the same m_CachedPtr
        /// resolution applies to self.
        /// </summary>
        public static void Rigidbody_CUSTOM_MoveRotation_Injected(object self, System.IntPtr rot)
        {
            long gcHandleToAllocatedException = 0;
            // The native call returns before the out handle is tested, so the test always sees the
            // value that call wrote.
            PInvokeCalls.Rigidbody_CUSTOM_MoveRotation_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, rot, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// Here the second argument is an object rather than an address. It is resolved exactly
        /// like self, so a null material is sent as IntPtr.Zero, and anything that is not a
        /// UnityEngine.Object throws InvalidCastException.
        /// </summary>
        public static void Collider_Set_Custom_PropSharedMaterial(object self, object paramValue)
        {
            long gcHandleToAllocatedException = 0;
            // Arguments are evaluated left to right, so self is cast first. If both arguments have
            // the wrong type, the InvalidCastException comes from the self cast, and the native
            // call is never made.
            PInvokeCalls.Collider_Set_Custom_PropSharedMaterial((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, (paramValue==null) ? System.IntPtr.Zero : ((UnityEngine.Object)paramValue).m_CachedPtr, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// This has the same two-object form as the shared-material setter above. The two methods
        /// differ only in which PInvokeCalls entry they reach.
        /// </summary>
        public static void Collider_Set_Custom_PropMaterial(object self, object paramValue)
        {
            long gcHandleToAllocatedException = 0;
            // A null paramValue does not throw here; it is sent as IntPtr.Zero, the same mapping
            // used for a null self.
            PInvokeCalls.Collider_Set_Custom_PropMaterial((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, (paramValue==null) ? System.IntPtr.Zero : ((UnityEngine.Object)paramValue).m_CachedPtr, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// ret is passed straight through. The method returns void, so any result can come back
        /// only through the memory that ret addresses, which the caller must supply and read
        /// afterwards.
        /// </summary>
        public static void Collider_CUSTOM_get_bounds_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            // Only the address is passed, not a size, so the memory behind ret has to be laid out
            // for whatever the native entry writes there.
            PInvokeCalls.Collider_CUSTOM_get_bounds_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// This read goes through ret the same way as the bounds getter. On the failing path,
        /// nothing in this method clears or fills ret's memory before the exception is thrown.
        /// </summary>
        public static void CharacterController_CUSTOM_get_velocity_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            // The PInvokeCalls member called has the same name as this method. Each wrapper and
            // its native entry can therefore be found by searching for one name.
            PInvokeCalls.CharacterController_CUSTOM_get_velocity_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// This getter and the setter below reach two separate PInvokeCalls entries. Editing one
        /// method does not change the other.
        /// </summary>
        public static void CharacterController_CUSTOM_get_center_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.CharacterController_CUSTOM_get_center_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The setter counterpart of the getter above. The value to write is read from paramValue's
        /// memory by the native side, not by this method.
        /// </summary>
        public static void CharacterController_CUSTOM_set_center_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            // The method is static and uses only a per-call local, so two simultaneous calls never
            // share the same gcHandleToAllocatedException.
            PInvokeCalls.CharacterController_CUSTOM_set_center_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// This is the third setter whose value is itself an engine object. Both self and the mesh
        /// go through the same null-to-zero mapping before the native call.
        /// </summary>
        public static void MeshCollider_Set_Custom_PropSharedMesh(object self, object paramValue)
        {
            long gcHandleToAllocatedException = 0;
            // As in the other object setters, the casts here run before the native call, so a
            // wrongly typed mesh is rejected without reaching PInvokeCalls.
            PInvokeCalls.MeshCollider_Set_Custom_PropSharedMesh((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, (paramValue==null) ? System.IntPtr.Zero : ((UnityEngine.Object)paramValue).m_CachedPtr, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The capsule center getter has the same ret-only shape as the character controller and
        /// box collider center getters. Only the PInvokeCalls entry differs.
        /// </summary>
        public static void CapsuleCollider_CUSTOM_get_center_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.CapsuleCollider_CUSTOM_get_center_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// This setter writes through the same paramValue convention as every other value setter in
        /// this class.
        /// </summary>
        public static void CapsuleCollider_CUSTOM_set_center_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.CapsuleCollider_CUSTOM_set_center_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The name is not a property accessor, but the shape is the same as a getter: self plus
        /// ret, with no input value passed in.
        /// </summary>
        public static void CapsuleCollider_CUSTOM_GetGlobalExtents_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            // Any result arrives only through ret, because the method returns void and the rethrow
            // is its only other way out.
            PInvokeCalls.CapsuleCollider_CUSTOM_GetGlobalExtents_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// Like GetGlobalExtents, this passes only self and ret. The memory ret addresses must be
        /// sized for the value the native entry produces.
        /// </summary>
        public static void CapsuleCollider_CUSTOM_CalculateTransform_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            // A null self is not rejected here. The call goes ahead with IntPtr.Zero, and any
            // error comes back through the out handle.
            PInvokeCalls.CapsuleCollider_CUSTOM_CalculateTransform_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The box center getter follows the ret convention. Its result lands in the caller's
        /// memory, not in a return value.
        /// </summary>
        public static void BoxCollider_CUSTOM_get_center_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.BoxCollider_CUSTOM_get_center_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// paramValue is not dereferenced in managed code, so an invalid address is not caught
        /// before the native call.
        /// </summary>
        public static void BoxCollider_CUSTOM_set_center_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.BoxCollider_CUSTOM_set_center_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The size getter is a separate entry from the center getter. The two read different
        /// properties through the same ret convention.
        /// </summary>
        public static void BoxCollider_CUSTOM_get_size_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.BoxCollider_CUSTOM_get_size_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The size setter reaches its own PInvokeCalls entry. It takes one value address and no
        /// engine object.
        /// </summary>
        public static void BoxCollider_CUSTOM_set_size_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            // The resolved pointer, the value address and the out handle are passed in the same
            // order as in every setter here.
            PInvokeCalls.BoxCollider_CUSTOM_set_size_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The sphere center getter has the same shape as the box and capsule ones; only the entry
        /// name differs.
        /// </summary>
        public static void SphereCollider_CUSTOM_get_center_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.SphereCollider_CUSTOM_get_center_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The sphere center setter. When the out handle is 0 after the call, the method ends
        /// without touching the handle machinery.
        /// </summary>
        public static void SphereCollider_CUSTOM_set_center_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            // The conditional keeps the cast from running on null, so a null self costs no
            // exception at this step.
            PInvokeCalls.SphereCollider_CUSTOM_set_center_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// ConstantForce accessors come in get/set pairs for force, relativeForce, torque and
        /// relativeTorque. All eight use the ret or paramValue address convention.
        /// </summary>
        public static void ConstantForce_CUSTOM_get_force_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            // The result is written into the caller's memory at ret; this method neither allocates
            // nor frees that memory.
            PInvokeCalls.ConstantForce_CUSTOM_get_force_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// Writes the force value found at paramValue. The method passes the address on without any
        /// range or null check.
        /// </summary>
        public static void ConstantForce_CUSTOM_set_force_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            // If PInvokeCalls reports an error, the thrown exception replaces normal completion,
            // and the caller cannot tell from this method whether the value was applied.
            PInvokeCalls.ConstantForce_CUSTOM_set_force_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// Same shape as the force getter, but it reaches the relativeForce entry, so the two
        /// results come from separate native calls.
        /// </summary>
        public static void ConstantForce_CUSTOM_get_relativeForce_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.ConstantForce_CUSTOM_get_relativeForce_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The relativeForce setter; its paramValue is handled exactly like the force setter's.
        /// </summary>
        public static void ConstantForce_CUSTOM_set_relativeForce_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.ConstantForce_CUSTOM_set_relativeForce_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The torque getter. The release-then-throw order inside its block is the same as in every
        /// method here.
        /// </summary>
        public static void ConstantForce_CUSTOM_get_torque_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.ConstantForce_CUSTOM_get_torque_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The torque setter. A zero paramValue address is passed on unchanged, because the method
        /// does not check it.
        /// </summary>
        public static void ConstantForce_CUSTOM_set_torque_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.ConstantForce_CUSTOM_set_torque_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The relativeTorque getter follows the ret convention of its siblings.
        /// </summary>
        public static void ConstantForce_CUSTOM_get_relativeTorque_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.ConstantForce_CUSTOM_get_relativeTorque_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The last ConstantForce setter. Its handling of self, the value address and the out
        /// handle is identical to the others.
        /// </summary>
        public static void ConstantForce_CUSTOM_set_relativeTorque_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            // The native entry is called once. There is no retry, so an error handle leads
            // straight to the throw.
            PInvokeCalls.ConstantForce_CUSTOM_set_relativeTorque_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// This joint setter takes another engine object as its value. A null body is sent as
        /// IntPtr.Zero rather than rejected, and a body that is not a UnityEngine.Object throws
        /// InvalidCastException first.
        /// </summary>
        public static void Joint_Set_Custom_PropConnectedBody(object self, object paramValue)
        {
            long gcHandleToAllocatedException = 0;
            // Both pointers are taken from m_CachedPtr at call time. The method keeps neither, so
            // a later change to either object's m_CachedPtr does not affect this call.
            PInvokeCalls.Joint_Set_Custom_PropConnectedBody((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, (paramValue==null) ? System.IntPtr.Zero : ((UnityEngine.Object)paramValue).m_CachedPtr, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The joint axis getter; the result arrives only through ret.
        /// </summary>
        public static void Joint_CUSTOM_get_axis_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.Joint_CUSTOM_get_axis_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The axis setter passes the address of the new axis on, without reading it.
        /// </summary>
        public static void Joint_CUSTOM_set_axis_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.Joint_CUSTOM_set_axis_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The anchor getter uses the same ret form as the axis getter above.
        /// </summary>
        public static void Joint_CUSTOM_get_anchor_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.Joint_CUSTOM_get_anchor_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The anchor setter. It is a separate entry from the connectedAnchor setter below, and
        /// each writes only its own property.
        /// </summary>
        public static void Joint_CUSTOM_set_anchor_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.Joint_CUSTOM_set_anchor_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The connectedAnchor getter follows the ret convention shared by the other joint getters.
        /// </summary>
        public static void Joint_CUSTOM_get_connectedAnchor_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.Joint_CUSTOM_get_connectedAnchor_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The connectedAnchor setter. On a non-zero handle it throws only after the handle has
        /// been released.
        /// </summary>
        public static void Joint_CUSTOM_set_connectedAnchor_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.Joint_CUSTOM_set_connectedAnchor_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The hinge motor getter writes into the caller's memory at ret, which must be laid out
        /// for what the native entry fills in.
        /// </summary>
        public static void HingeJoint_CUSTOM_get_motor_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.HingeJoint_CUSTOM_get_motor_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The motor setter passes a single address for the whole value, so every part of it is
        /// read from that one block of memory.
        /// </summary>
        public static void HingeJoint_CUSTOM_set_motor_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.HingeJoint_CUSTOM_set_motor_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The limits getter is another ret-only call; nothing is returned through the method
        /// itself.
        /// </summary>
        public static void HingeJoint_CUSTOM_get_limits_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.HingeJoint_CUSTOM_get_limits_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The limits setter takes the new limits as an address. As with the other setters, no
        /// check runs before the native call.
        /// </summary>
        public static void HingeJoint_CUSTOM_set_limits_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.HingeJoint_CUSTOM_set_limits_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The spring getter follows the hinge getters' pattern.
        /// </summary>
        public static void HingeJoint_CUSTOM_get_spring_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.HingeJoint_CUSTOM_get_spring_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The spring setter. It is the last hinge accessor, with the same exception handling as
        /// the rest.
        /// </summary>
        public static void HingeJoint_CUSTOM_set_spring_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.HingeJoint_CUSTOM_set_spring_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The CharacterJoint accessors from here on come in get/set pairs, except the final
        /// swing1Limit getter.
        /// </summary>
        public static void CharacterJoint_CUSTOM_get_swingAxis_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.CharacterJoint_CUSTOM_get_swingAxis_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The swingAxis setter. paramValue is not read in managed code.
        /// </summary>
        public static void CharacterJoint_CUSTOM_set_swingAxis_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.CharacterJoint_CUSTOM_set_swingAxis_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The twistLimitSpring getter writes its result through ret.
        /// </summary>
        public static void CharacterJoint_CUSTOM_get_twistLimitSpring_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.CharacterJoint_CUSTOM_get_twistLimitSpring_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The twistLimitSpring setter; an out handle of 0 lets it return normally.
        /// </summary>
        public static void CharacterJoint_CUSTOM_set_twistLimitSpring_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.CharacterJoint_CUSTOM_set_twistLimitSpring_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The swingLimitSpring getter is a separate native entry from twistLimitSpring, although
        /// the managed shape is the same.
        /// </summary>
        public static void CharacterJoint_CUSTOM_get_swingLimitSpring_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.CharacterJoint_CUSTOM_get_swingLimitSpring_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The swingLimitSpring setter passes the address of the new value on unchanged.
        /// </summary>
        public static void CharacterJoint_CUSTOM_set_swingLimitSpring_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.CharacterJoint_CUSTOM_set_swingLimitSpring_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The lowTwistLimit getter. Its result arrives in the caller's memory at ret.
        /// </summary>
        public static void CharacterJoint_CUSTOM_get_lowTwistLimit_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.CharacterJoint_CUSTOM_get_lowTwistLimit_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The lowTwistLimit setter; it has the same checks and order as the highTwistLimit setter
        /// below.
        /// </summary>
        public static void CharacterJoint_CUSTOM_set_lowTwistLimit_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.CharacterJoint_CUSTOM_set_lowTwistLimit_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The highTwistLimit getter follows the ret convention.
        /// </summary>
        public static void CharacterJoint_CUSTOM_get_highTwistLimit_Injected(object self, System.IntPtr ret)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.CharacterJoint_CUSTOM_get_highTwistLimit_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// The highTwistLimit setter. It is the last paired setter before the swing1Limit getter.
        /// </summary>
        public static void CharacterJoint_CUSTOM_set_highTwistLimit_Injected(object self, System.IntPtr paramValue)
        {
            long gcHandleToAllocatedException = 0;
            PInvokeCalls.CharacterJoint_CUSTOM_set_highTwistLimit_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, paramValue, out gcHandleToAllocatedException);
            if (gcHandleToAllocatedException != 0)
            {
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    throw ex;
            }
        }

        /// <summary>
        /// Its setter stands with the swing2Limit accessors in InternalCalls.JointsWheelClothGUISettings.cs.
        /// It follows the same three steps as every other method here.
        /// </summary>
        public static void CharacterJoint_CUSTOM_get_swing1Limit_Injected(object self, System.IntPtr ret)
        {
            // As elsewhere, the out call writes this local before the test below reads it.
            long gcHandleToAllocatedException = 0;
            // A null self reaches the native entry as IntPtr.Zero, and ret is passed through for
            // the native side to fill.
            PInvokeCalls.CharacterJoint_CUSTOM_get_swing1Limit_Injected((self==null) ? System.IntPtr.Zero : ((UnityEngine.Object)self).m_CachedPtr, ret, out gcHandleToAllocatedException);
            // A value of 0 means the method returns with only ret's memory possibly changed. Any
            // other value is treated as an exception handle.
            if (gcHandleToAllocatedException != 0)
            {
                    // The handle is resolved into its object before release, so the exception
                    // survives in the local ex.
                    var ex = (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(gcHandleToAllocatedException);
                    // The release comes before the throw, because code after a throw never runs.
                    WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(gcHandleToAllocatedException);
                    // The rethrown object is the one recovered from the handle, so callers catch
                    // that exception's own type.
                    throw ex;
            }
        }
    }
}
