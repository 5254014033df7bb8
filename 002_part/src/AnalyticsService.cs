using System.Collections.Generic;
using UnityEngine;

public static class AnalyticsService
{
    public static void CustomEvent(GameObject source, string eventId, Dictionary<string, object> parms)
    {
        Debug.Log("[AnalyticsService] " + eventId + " from " + source.name);
        UnityEngine.Analytics.Analytics.CustomEvent(eventId, parms);
    }
}
