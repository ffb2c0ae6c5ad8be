/*
 * Settings for a remote activity provider: timeouts and intervals, each an integer in milliseconds
 * by its name.
 */
namespace Phoenix.Core
{
    public interface IPhxRemoteUserActivityProvider : IPhxUserActivityProvider
    {
        int ApiRequestTimeoutInMS { get; }
        int UpdateSyncTokenIntervalInMS { get; }
        int SaveIntervalInMS { get; }
        int SynopsisUITimeoutInMS { get; }
    }
}
