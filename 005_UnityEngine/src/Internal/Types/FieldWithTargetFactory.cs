using System;
using UnityEngine.Analytics;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal.Types
{
    public sealed class FieldWithTargetFactory : __n0b3ddcca6940037450863792
    {
        /// <summary>
        /// Builds the nested FieldWithTarget type, passing both the native pointer and the Int64
        /// pointer.
        /// </summary>
        public override unsafe System.Object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, Int64* argument1) => new TrackableProperty.FieldWithTarget(argument0, argument1);
        public override System.Object CreateInstance(nuint argument0) => new TrackableProperty.FieldWithTarget(argument0);
    }
}
