/*
 * Sends one analytics event by type, data map and channel name.
 */
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxAnalyticsDispatcher
    {
        void DispatchEvent(string eventType, Dictionary<string, object> eventData, string channel);
    }
}
