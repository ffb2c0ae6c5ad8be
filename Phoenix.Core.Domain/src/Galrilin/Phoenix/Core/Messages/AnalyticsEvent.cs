/*
 * Holds one analytics event: a user id, an event name and a property bag keyed by name.
 */
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Messages
{
    public class AnalyticsEvent
    {
        public string userId { get; set; }               
        public IDictionary<string, object> props { get; set; }
        public string eventName { get; set; }

    }
}
