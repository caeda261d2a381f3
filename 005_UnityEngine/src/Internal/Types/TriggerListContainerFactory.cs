using System;
using UnityEngine.Analytics;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal.Types
{
    public sealed class TriggerListContainerFactory : __n0b3ddcca6940037450863792
    {
        /// <summary>
        /// Builds the container that holds the list of triggers, passing both pointers.
        /// </summary>
        public override unsafe System.Object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, Int64* argument1) => new TriggerListContainer(argument0, argument1);
        public override System.Object CreateInstance(nuint argument0) => new TriggerListContainer(argument0);
    }
}
