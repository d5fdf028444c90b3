// Stands in for Unity Analytics (UnityEngine.Analytics): each custom event is recorded in memory
// with its values and logged.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// Every event sent, in order: its name and a copy of its values.
        /// </summary>
        public static readonly List<KeyValuePair<string, Dictionary<string, object>>> RecordedEvents = new List<KeyValuePair<string, Dictionary<string, object>>>();

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            var values = new Dictionary<string, object>(eventData);
            RecordedEvents.Add(new KeyValuePair<string, Dictionary<string, object>>(customEventName, values));
            var text = new List<string>();
            foreach (var pair in values)
                text.Add(pair.Key + "=" + pair.Value);
            Debug.Log("[Analytics] " + customEventName + " {" + string.Join(", ", text) + "}");
        }
    }
}
