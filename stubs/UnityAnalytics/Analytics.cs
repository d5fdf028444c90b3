// Stands in for Unity Analytics (UnityEngine.Analytics): each custom event is logged with its values.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            var text = new List<string>();
            foreach (var pair in eventData)
                text.Add(pair.Key + "=" + pair.Value);
            Debug.Log("[Analytics] " + customEventName + " {" + string.Join(", ", text) + "}");
        }
    }
}
