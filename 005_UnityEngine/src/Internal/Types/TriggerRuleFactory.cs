using System;
using UnityEngine.Analytics;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal.Types
{
    public sealed class TriggerRuleFactory : __n0b3ddcca6940037450863792
    {
        /// <summary>
        /// Passes both pointers on to the TriggerRule constructor.
        /// </summary>
        public override unsafe System.Object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, Int64* argument1) => new TriggerRule(argument0, argument1);
        public override System.Object CreateInstance(nuint argument0) => new TriggerRule(argument0);
    }
}
