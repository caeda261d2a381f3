/*
 * Creates TrackableProperty objects from a native pointer; the default-constructor override
 * forwards args to the two-argument constructor, CreateInstance does not.
 */
using System;
using UnityEngine.Analytics;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal.Types
{
    public sealed class TrackablePropertyFactory : __n0b3ddcca6940037450863792
    {
        public override unsafe System.Object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, Int64* args) => new TrackableProperty(ptr, args);
        public override System.Object CreateInstance(nuint ptr) => new TrackableProperty(ptr);
    }
}
