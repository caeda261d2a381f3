/*
 * Wraps a native pointer in an AnalyticsEventTracker; the default-constructor override also passes
 * the args pointer on, while CreateInstance passes only the pointer.
 */
using System;
using UnityEngine.Analytics;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal.Types
{
    public sealed class AnalyticsEventTrackerFactory : __n0b3ddcca6940037450863792
    {
        public override unsafe System.Object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, Int64* args) => new AnalyticsEventTracker(ptr, args);
        public override System.Object CreateInstance(nuint ptr) => new AnalyticsEventTracker(ptr);
    }
}
