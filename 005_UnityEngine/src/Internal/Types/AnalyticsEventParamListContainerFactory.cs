using System;
using UnityEngine.Analytics;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal.Types
{
    /// <summary>
    /// Builds the container that holds the list of event parameters.
    /// </summary>
    public sealed class AnalyticsEventParamListContainerFactory : __n0b3ddcca6940037450863792
    {
        public override unsafe System.Object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, Int64* argument1) => new AnalyticsEventParamListContainer(argument0, argument1);
        public override System.Object CreateInstance(nuint argument0) => new AnalyticsEventParamListContainer(argument0);
    }
}
