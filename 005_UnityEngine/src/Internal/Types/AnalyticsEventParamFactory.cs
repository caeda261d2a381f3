using System;
using UnityEngine.Analytics;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal.Types
{
    public sealed class AnalyticsEventParamFactory : __n0b3ddcca6940037450863792
    {
        /// <summary>
        /// Ignores the Int64 pointer, so both overrides create the parameter the same way.
        /// </summary>
        public override unsafe System.Object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, Int64* argument1) => new AnalyticsEventParam(argument0);
        public override System.Object CreateInstance(nuint argument0) => new AnalyticsEventParam(argument0);
    }
}
