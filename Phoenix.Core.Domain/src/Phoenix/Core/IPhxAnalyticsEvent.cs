using System;
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxAnalyticsEvent
    {
        /// <summary>
        /// LastSent is the time given to the last MarkSent call, and throttling is measured from
        /// it.
        /// </summary>
        DateTime LastSent { get; }

        /// <summary>
        /// Registers the event as having been sent
        /// </summary>
        void MarkSent();

        /// <summary>
        /// Applies new event data to the event
        /// </summary>
        /// <param name="eventData">A dictionary containing a map of event parameters.</param>
        void Apply(Dictionary<string, object> eventData);
    }
}
