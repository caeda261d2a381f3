using System;
using UnityEngine.Analytics;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal.Types
{
    public sealed class TrackableTriggerFactory : __n0b3ddcca6940037450863792
    {
        /// <summary>
        /// Passes both pointers on to the TrackableTrigger constructor.
        /// </summary>
        public override unsafe System.Object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, Int64* argument1) => new TrackableTrigger(argument0, argument1);
        public override System.Object CreateInstance(nuint argument0) => new TrackableTrigger(argument0);
    }
}
