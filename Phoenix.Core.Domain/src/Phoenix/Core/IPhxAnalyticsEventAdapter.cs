namespace Phoenix.Core
{
    /// <summary>
    /// Turns application events into analytics events.
    /// </summary>
    public interface IPhxAnalyticsEventAdapter
    {
    }
}
