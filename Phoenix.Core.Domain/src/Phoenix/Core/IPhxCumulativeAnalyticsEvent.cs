using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxCumulativeAnalyticsEvent : IPhxThrottledAnalyticsEvent
    {
        /// <summary>
        /// Start begins gathering. Accumulate adds data, and may dispatch once enough has been
        /// collected.
        /// </summary>
        void Start();

        /// <summary>
        /// Registers an event with the cumulative event, which may decide to dispatch if enough cumulative data has been gathered.
        /// </summary>
        /// <param name="eventData">A dictionary containing a map of event parameters.</param>
        void Accumulate(Dictionary<string, object> eventData);
    }
}
