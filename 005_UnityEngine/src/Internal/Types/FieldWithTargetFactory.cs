/*
 * Creates the nested TrackableProperty.FieldWithTarget type from a native pointer, passing the
 * args pointer through only in the default-constructor override.
 */
using System;
using UnityEngine.Analytics;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal.Types
{
    public sealed class FieldWithTargetFactory : __n0b3ddcca6940037450863792
    {
        public override unsafe System.Object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, Int64* args) => new TrackableProperty.FieldWithTarget(ptr, args);
        public override System.Object CreateInstance(nuint ptr) => new TrackableProperty.FieldWithTarget(ptr);
    }
}
