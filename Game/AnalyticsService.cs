/*
 * Forwards a named custom event and its parameters to Unity Analytics in one static call.
 */
using System.Collections.Generic;
using UnityEngine;

public static class AnalyticsService
{
    public static void CustomEvent(GameObject source, string eventId, Dictionary<string, object> parms)
    {
        UnityEngine.Analytics.Analytics.CustomEvent(eventId, parms);
    }
}
