/*
 * Creates AnalyticsEventTracker.a objects from a native pointer, passing the args pointer on only
 * in the default-constructor override, to the two-argument constructor.
 */
using System;
using UnityEngine.Analytics;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal.Types
{
    public sealed class NestedEventTrackerFactory : __n0b3ddcca6940037450863792
    {
        public override unsafe System.Object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, Int64* args) => new AnalyticsEventTracker.a(ptr, args);
        public override System.Object CreateInstance(nuint ptr) => new AnalyticsEventTracker.a(ptr);
    }
}
