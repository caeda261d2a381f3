/*
 * Maps a numeric type id to a freshly created factory object and returns that object as a GCHandle
 * pointer. Ids 1 through 44 each select one class from UnityEngine.Internal.Types, and any id
 * outside that range falls through the switch to IntPtr.Zero. Each call allocates a new factory
 * and a new normal GCHandle, so two calls with the same id give two distinct pointers. The handle
 * keeps its factory reachable by the garbage collector until the holder of the pointer frees it
 * with GCHandle.FromIntPtr(p).Free(), and the pointer must not be used after that.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WinRTBridge;
using UnityEngine;


namespace UnityEngine.Internal
{
    /// <summary>
    /// Stateless: it keeps no cache or table of earlier results, so the id-to-factory mapping lives
    /// entirely in the switch below.
    /// </summary>
    public static class UnityTypeHandleProvider
    {
        /// <summary>
        /// Example: id 8 allocates an AirplaneFactory, wraps it in a GCHandle and returns the
        /// handle's pointer; GCHandle.FromIntPtr on that value gives back a handle whose Target is
        /// the factory. Id 0, a negative id or 45 returns IntPtr.Zero, so callers must check for
        /// zero before converting back, because FromIntPtr does not accept a zero pointer.
        /// </summary>
        public static IntPtr GetUnityType(int id)
        {
            // Each id is a fixed contract with the caller: renumbering or reusing a case changes
            // which factory a caller holding that id receives.
            switch (id)
            {
                case 1:
                    {
                        // Id 1 always builds through the single-pointer NativePointerHolder
                        // constructor, because its factory ignores args even in the unsafe
                        // override.
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.NativePointerHolderFactory()));
                    }

                case 2:
                    {
                        // Ids 2 and 3 give factories that ignore both pointers and return only a
                        // default value of a nested NativePointerHolder type.
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.DefaultStructFactory()));
                    }

                case 3:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.DefaultRecordFactory()));
                    }

                case 4:
                    {
                        // Ids 4, 5, 20, 21, 25 and 27 return the ReservedType classes, which add
                        // nothing beyond a constructor to their shared base.
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.ReservedTypeOne()));
                    }

                case 5:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.ReservedTypeTwo()));
                    }

                case 6:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.AgapiDebugListenerFactory()));
                    }

                case 7:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.AgapiUtilsFactory()));
                    }

                case 8:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.AirplaneFactory()));
                    }

                // Ids 9 and 10 cover MelrerenInit and its nested PanelSettings type.
                case 9:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.MelrerenInitFactory()));
                    }

                case 10:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.PanelSettingsFactory()));
                    }

                case 11:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.BulletFactory()));
                    }

                case 12:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.ClickHandlerFactory()));
                    }

                case 13:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.DelayedDestroyFactory()));
                    }

                case 14:
                    {
                        // The enemy-related ids sit next to each other here: 14 builds the AI
                        // factory and 15 the data factory.
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.EnemyAIFactory()));
                    }

                case 15:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.EnemyDataFactory()));
                    }

                case 16:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.ExplosionPieceFactory()));
                    }

                case 17:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.FingerCursorHandlerFactory()));
                    }

                case 18:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.FollowPoseHandlerFactory()));
                    }

                case 19:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.GameLogicFactory()));
                    }

                case 20:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.ReservedTypeThree()));
                    }

                case 21:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.ReservedTypeFour()));
                    }

                case 22:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.HoverPoseHandlerFactory()));
                    }

                case 23:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.InWorldButtonFactory()));
                    }

                case 24:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.OldschoolExplosionFactory()));
                    }

                case 25:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.ReservedTypeFive()));
                    }

                case 26:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.PathHandlerFactory()));
                    }

                case 27:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.ReservedTypeSix()));
                    }

                case 28:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.PlaneFactory()));
                    }

                case 29:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.PoseDataFactory()));
                    }

                case 30:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.PoseHandlerFactory()));
                    }

                case 31:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.PoseTransformerFactory()));
                    }

                case 32:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.PositionLerpFactory()));
                    }

                case 33:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.SensorsManagerFactory()));
                    }

                case 34:
                    {
                        // Like ids 2 and 3, id 34 yields a factory that returns only a default
                        // value of a nested type and never reads ptr or args.
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.SensorsDefaultStructFactory()));
                    }

                case 35:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.SmoothCameraOrbitFactory()));
                    }

                case 36:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.StereoCameraControllerFactory()));
                    }

                case 37:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.StereoDisplayControllerFactory()));
                    }

                case 38:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.TargetIndicatorFactory()));
                    }

                case 39:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.TransitionHandlerFactory()));
                    }

                case 40:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.UnluckAnimatedMeshFactory()));
                    }

                case 41:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.UnluckFPSFactory()));
                    }

                case 42:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.UnluckFlagGUIFactory()));
                    }

                case 43:
                    {
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.WebCamHandlerFactory()));
                    }

                case 44:
                    {
                        // Id 44 is the highest case; a new type needs its own factory class and a
                        // new case here with an id not yet in use.
                        return GCHandle.ToIntPtr(GCHandle.Alloc(new UnityEngine.Internal.Types.WorldButtonPressedEventFactory()));
                    }

            }
            // Reached for any id that has no case; nothing is allocated, so there is no handle to
            // free.
            return IntPtr.Zero;
        }

    }

}
