namespace Phoenix.Core
{
    /// <summary>
    /// Provider interface for local activity providers. Below is a list of literals that can be used when creating the provider:
    /// local: Uses the local API to get and save user activity.
    /// local:history: Uses the paging history API to get and save user activity.
    /// </summary>
    public interface IPhxLocalUserActivityProvider : IPhxUserActivityProvider
    {
        /// <summary>
        /// ConsiderComplete is the watched amount at which an item counts as finished.
        /// PersistenceLimit caps how many items are kept.
        /// </summary>
        double ConsiderComplete { get; }
        int PersistenceLimit { get; }
        int SaveIntervalInMS { get; }
    }
}
