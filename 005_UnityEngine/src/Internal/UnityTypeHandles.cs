/*
 * Maps a numeric type id to a factory object and hands it out as a pointer-sized handle.
 * GetUnityType covers the consecutive ids 2615 through 2649 with one case each; a hit creates a
 * fresh factory, wraps it in a normal GCHandle and returns GCHandle.ToIntPtr of that handle, so a
 * caller holding the value can get the object back through GCHandle.FromIntPtr(value).Target. Ids
 * outside that range return zero.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal
{
    public static class UnityTypeHandles
    {
        /// <summary>
        /// Each successful call allocates a new factory and a new handle, even for an id already
        /// requested, so calling twice with 2625 gives two distinct handles; each handle keeps its
        /// factory reachable until GCHandle.Free is called on it.
        /// </summary>
        public static nint GetUnityType(int id)
        {
            // The switch is a plain lookup with no default branch; an id with no case falls out of
            // it to the final return.
            switch (id)
            {
                case 2615:
                    // Nineteen of the ids, such as 2615, map to factory types that add no
                    // overrides of their own, so anything they create comes only from their base
                    // type.
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory01()));
                case 2616:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new NestedEventTrackerFactory()));
                case 2617:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory02()));
                case 2618:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new g()));
                case 2619:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory03()));
                case 2620:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory04()));
                case 2621:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory05()));
                case 2622:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new FieldWithTargetFactory()));
                case 2623:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory06()));
                case 2624:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory07()));
                case 2625:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new AnalyticsEventParamFactory()));
                case 2626:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new AnalyticsEventParamListContainerFactory()));
                case 2627:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory08()));
                case 2628:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new AnalyticsEventTrackerFactory()));
                case 2629:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory09()));
                case 2630:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new AnalyticsTrackerFactory()));
                case 2631:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new EventTriggerFactory()));
                case 2632:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new StandardEventPayloadFactory()));
                case 2633:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new TrackableFieldFactory()));
                case 2634:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new TrackablePropertyFactory()));
                case 2635:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory10()));
                case 2636:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new TrackableTriggerFactory()));
                case 2637:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory11()));
                case 2638:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory12()));
                case 2639:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory13()));
                case 2640:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory14()));
                case 2641:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new TriggerListContainerFactory()));
                case 2642:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new TriggerMethodFactory()));
                case 2643:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory15()));
                case 2644:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory16()));
                case 2645:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new TriggerRuleFactory()));
                case 2646:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory17()));
                case 2647:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory18()));
                case 2648:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new PlainTypeFactory19()));
                case 2649:
                    return GCHandle.ToIntPtr(GCHandle.Alloc(new ValuePropertyFactory()));
            }
            // Reached for any id outside 2615 to 2649, including negative ones; zero is
            // IntPtr.Zero, which GCHandle.FromIntPtr rejects, so a caller has to test for it
            // before converting back.
            return 0;
        }
    }
}
