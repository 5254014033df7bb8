using UnityEngine;

/// <summary>
/// Marks a state object whose enter events are sent to analytics, optionally under its own ID.
/// </summary>
public class AnalyticsParams : MonoBehaviour
{
    public string EventID;

    public static bool ShouldInclude(GameObject stateObject)
    {
        return stateObject.GetComponent<AnalyticsParams>() != null;
    }

    public static string GetEventID(GameObject stateObject, string defaultEventID)
    {
        AnalyticsParams parms = stateObject.GetComponent<AnalyticsParams>();
        if (parms && !string.IsNullOrEmpty(parms.EventID))
        {
            return parms.EventID;
        }
        return defaultEventID;
    }
}
