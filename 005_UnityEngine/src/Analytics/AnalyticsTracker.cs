using System;

namespace UnityEngine.Analytics
{
    /// <summary>
    /// The engine's other analytics component; the repo holds only the constructors its factory
    /// calls.
    /// </summary>
    public class AnalyticsTracker
    {
        protected internal AnalyticsTracker(UIntPtr dummy) {}
        protected internal unsafe AnalyticsTracker(UIntPtr dummy, long* args) : this(dummy) {}
    }
}
