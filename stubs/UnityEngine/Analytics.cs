// Stand-in for the Unity engine's analytics, which logs and keeps each custom event, and for its
// social platforms namespace, of which the ad SDK names only the namespace.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        internal static readonly List<KeyValuePair<string, IDictionary<string, object>>> s_events = new List<KeyValuePair<string, IDictionary<string, object>>>();

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Debug.Log("[Analytics] " + customEventName);
            s_events.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, eventData));
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }
}
