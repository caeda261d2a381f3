// Stand-in for the engine's analytics service that the event tracker sends its events to: it keeps
// each event it was sent (name and parameters) and answers Ok.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    /// <summary>The service's answer to an event: Ok, or why it was not taken.</summary>
    public enum AnalyticsResult
    {
        Ok,
        InvalidData
    }

    public static class AnalyticsService
    {
        public static readonly List<(string Name, IDictionary<string, object> Parameters)> Sent = new List<(string Name, IDictionary<string, object> Parameters)>();

        public static AnalyticsResult SendEvent(string eventName, IDictionary<string, object> eventData)
        {
            lock (Sent) Sent.Add((eventName, eventData));
            return AnalyticsResult.Ok;
        }
    }
}
