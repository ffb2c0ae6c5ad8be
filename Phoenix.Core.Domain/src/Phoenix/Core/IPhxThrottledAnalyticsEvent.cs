namespace Phoenix.Core
{
    public interface IPhxThrottledAnalyticsEvent : IPhxAnalyticsEvent
    {
        /// <summary>
        /// Throttled is true while the event is inside its send limit. ResetThrottle brings back
        /// the previous send time.
        /// </summary>
        bool Throttled { get; }

        /// <summary>
        /// Resets the throttle marker to its previous time.
        /// </summary>
        void ResetThrottle();
    }
}
