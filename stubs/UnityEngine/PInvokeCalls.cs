// Stand-in for the engine's native side (UnityEngineProxy.PInvokeCalls) that 009's InternalCalls
// forwards to: the called methods only. Each records what it was asked in Calls; for a zero object
// it raises the engine's NullReferenceException through a GC handle, as the native side does.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using WinRTBridge;

namespace UnityEngineProxy
{
    public static class PInvokeCalls
    {
        /// <summary>One native call: its name, the object and value pointers, and what it raised.</summary>
        public readonly record struct Call(string Name, IntPtr Self, IntPtr Value, Exception Raised, long ExceptionHandle);

        /// <summary>
        /// Calls grows by one entry on every call and nothing here clears it; the engine's native
        /// side keeps no such record, so tests that read it must clear it themselves between cases.
        /// </summary>
        public static readonly List<Call> Calls = new List<Call>();

        /// <summary>The platform's text cursor flash speed, in flashes per second.</summary>
        public static float CursorFlashSpeed = 1000f / 530f;

        /// <summary>
        /// Only a zero self pointer raises here. The value pointer is stored in the record but
        /// never read or written.
        /// </summary>
        static void Record(IntPtr self, IntPtr value, out long exception, [CallerMemberName] string name = null)
        {
            Exception raised = self == IntPtr.Zero ? new NullReferenceException(name + ": the object is null or destroyed") : null;
            exception = GCHandledObjects.ObjectToGCHandle(raised);
            Calls.Add(new Call(name, self, value, raised, exception));
        }

        public static float GUISettings_CUSTOM_Internal_GetCursorFlashSpeed(out long exception)
        {
            exception = 0;
            Calls.Add(new Call(nameof(GUISettings_CUSTOM_Internal_GetCursorFlashSpeed), IntPtr.Zero, IntPtr.Zero, null, 0));
            // Returns this settable field rather than reading the platform's setting as the
            // engine's native call does, so every caller sees the same value until a test changes
            // it.
            return CursorFlashSpeed;
        }

        /// <summary>
        /// Each of these forwards to Record alone and ignores what the value pointer points to. A
        /// get leaves the caller's buffer as it was, where the engine fills it with the property. A
        /// set applies nothing, so a later get does not return the value that was set.
        /// </summary>
        public static void BoxCollider_CUSTOM_get_center_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void BoxCollider_CUSTOM_get_size_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void BoxCollider_CUSTOM_set_center_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void BoxCollider_CUSTOM_set_size_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CapsuleCollider_CUSTOM_CalculateTransform_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CapsuleCollider_CUSTOM_GetGlobalExtents_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CapsuleCollider_CUSTOM_get_center_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CapsuleCollider_CUSTOM_set_center_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterController_CUSTOM_get_center_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterController_CUSTOM_get_velocity_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterController_CUSTOM_set_center_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterJoint_CUSTOM_get_highTwistLimit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterJoint_CUSTOM_get_lowTwistLimit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterJoint_CUSTOM_get_swing1Limit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterJoint_CUSTOM_get_swing2Limit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterJoint_CUSTOM_get_swingAxis_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterJoint_CUSTOM_get_swingLimitSpring_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterJoint_CUSTOM_get_twistLimitSpring_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterJoint_CUSTOM_set_highTwistLimit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterJoint_CUSTOM_set_lowTwistLimit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterJoint_CUSTOM_set_swing1Limit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterJoint_CUSTOM_set_swing2Limit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterJoint_CUSTOM_set_swingAxis_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterJoint_CUSTOM_set_swingLimitSpring_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void CharacterJoint_CUSTOM_set_twistLimitSpring_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Cloth_CUSTOM_get_externalAcceleration_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Cloth_CUSTOM_get_randomAcceleration_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Cloth_CUSTOM_set_externalAcceleration_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Collider_CUSTOM_get_bounds_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Collider_Set_Custom_PropMaterial(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Collider_Set_Custom_PropSharedMaterial(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_angularXDrive_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_angularXLimitSpring_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_angularYLimit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_angularYZDrive_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_angularYZLimitSpring_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_angularZLimit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_highAngularXLimit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_linearLimitSpring_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_linearLimit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_lowAngularXLimit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_secondaryAxis_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_slerpDrive_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_targetAngularVelocity_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_targetPosition_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_targetRotation_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_targetVelocity_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_xDrive_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_yDrive_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_get_zDrive_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_angularXDrive_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_angularXLimitSpring_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_angularYLimit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_angularYZDrive_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_angularYZLimitSpring_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_angularZLimit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_highAngularXLimit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_linearLimitSpring_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_linearLimit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_lowAngularXLimit_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_secondaryAxis_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_slerpDrive_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_targetAngularVelocity_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_targetPosition_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_targetRotation_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_targetVelocity_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_xDrive_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_yDrive_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConfigurableJoint_CUSTOM_set_zDrive_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConstantForce_CUSTOM_get_force_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConstantForce_CUSTOM_get_relativeForce_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConstantForce_CUSTOM_get_relativeTorque_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConstantForce_CUSTOM_get_torque_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConstantForce_CUSTOM_set_force_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConstantForce_CUSTOM_set_relativeForce_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConstantForce_CUSTOM_set_relativeTorque_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void ConstantForce_CUSTOM_set_torque_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void HingeJoint_CUSTOM_get_limits_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void HingeJoint_CUSTOM_get_motor_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void HingeJoint_CUSTOM_get_spring_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void HingeJoint_CUSTOM_set_limits_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void HingeJoint_CUSTOM_set_motor_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void HingeJoint_CUSTOM_set_spring_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Joint_CUSTOM_get_anchor_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Joint_CUSTOM_get_axis_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Joint_CUSTOM_get_connectedAnchor_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Joint_CUSTOM_set_anchor_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Joint_CUSTOM_set_axis_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Joint_CUSTOM_set_connectedAnchor_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Joint_Set_Custom_PropConnectedBody(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void MeshCollider_Set_Custom_PropSharedMesh(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Rigidbody_CUSTOM_MovePosition_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Rigidbody_CUSTOM_MoveRotation_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Rigidbody_CUSTOM_get_rotation_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void Rigidbody_CUSTOM_set_rotation_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void SphereCollider_CUSTOM_get_center_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void SphereCollider_CUSTOM_set_center_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void WheelCollider_CUSTOM_get_center_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void WheelCollider_CUSTOM_get_forwardFriction_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void WheelCollider_CUSTOM_get_sidewaysFriction_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void WheelCollider_CUSTOM_get_suspensionSpring_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void WheelCollider_CUSTOM_set_center_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void WheelCollider_CUSTOM_set_forwardFriction_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void WheelCollider_CUSTOM_set_sidewaysFriction_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
        public static void WheelCollider_CUSTOM_set_suspensionSpring_Injected(IntPtr self, IntPtr value, out long exception) { Record(self, value, out exception); }
    }
}
