/*
 * Describes a device management controller for a playback session: settable progress timing,
 * tracking flag, session id, asset, local-video flag and player behaviour, plus start, progress
 * and complete updates that each return a PlaybackConfigResponse, and an Error event that carries
 * one.
 */
namespace Phoenix.Core.Client;

public interface IDeviceManagementSessionController : IPlayerSessionConsumer
{
    int ProgressTiming { get; set; }

    bool TrackSession { get; set; }

    string SessionId { get; set; }

    AssetBase Asset { get; set; }

    bool LocalVideo { get; set; }

    PlayerBehaviour CurrentPlayerBehaviour { get; set; }

    Task<PlaybackConfigResponse> UpdateSessionStartedAsync();

    Task<PlaybackConfigResponse> UpdateSessionProgressAsync();

    Task<PlaybackConfigResponse> UpdateSessionCompleteAsync();

    event EventHandler<PlaybackConfigResponse> Error;
}
