/*
 * Wraps a native pointer in an AnalyticsEventParamListContainer; only the default-constructor
 * override forwards the args pointer, to the two-argument constructor.
 */
using System;
using UnityEngine.Analytics;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal.Types
{
    public sealed class AnalyticsEventParamListContainerFactory : __n0b3ddcca6940037450863792
    {
        public override unsafe System.Object CreateInstanceAndInvokeDefaultConstructor(nuint ptr, Int64* args) => new AnalyticsEventParamListContainer(ptr, args);
        public override System.Object CreateInstance(nuint ptr) => new AnalyticsEventParamListContainer(ptr);
    }
}
