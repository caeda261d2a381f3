using System;
using UnityEngine.Analytics;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal.Types
{
    public sealed class NestedEventTrackerFactory : __n0b3ddcca6940037450863792
    {
        /// <summary>
        /// Passes both the native pointer and the Int64 pointer on to the nested tracker type a.
        /// </summary>
        public override unsafe System.Object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, Int64* argument1) => new AnalyticsEventTracker.a(argument0, argument1);
        /// <summary>
        /// Builds the instance from the native pointer alone.
        /// </summary>
        public override System.Object CreateInstance(nuint argument0) => new AnalyticsEventTracker.a(argument0);
    }
}
