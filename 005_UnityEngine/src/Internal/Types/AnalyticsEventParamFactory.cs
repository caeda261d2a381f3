/*
 * Builds AnalyticsEventParam wrappers around a native pointer; both overrides call the same
 * one-argument constructor, so the args block is never read.
 */
using System;
using UnityEngine.Analytics;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal.Types
{
    public sealed class AnalyticsEventParamFactory : __n0b3ddcca6940037450863792
    {
        public override unsafe System.Object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, Int64* args) => new AnalyticsEventParam(ptr);
        public override System.Object CreateInstance(nuint ptr) => new AnalyticsEventParam(ptr);
    }
}
