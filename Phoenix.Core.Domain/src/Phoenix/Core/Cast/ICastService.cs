/*
 * Declares the casting contract: availability, connection and queue flags, cast state, status, the
 * connected receiver and current media, and TryPlay, which takes an asset, video item, playback
 * config and identity strings and yields success as a bool. Suspend and Start control the service,
 * and events report connection, media, state, status, PIN entry and failure.
 */
using ChromecastLibrary;
using Phoenix.Core.Extensions;
using XSUP.Core;

namespace Phoenix.Core.Cast;

public interface ICastService
{
    bool IsAvailable { get; }

    bool IsConnected { get; }

    bool IsQueued { get;}

    PCLCastState CastState { get; }

    CastStatus Status { get; }

    CastDevice ConnectedReciever { get; }

    CastMedia CurrentMedia { get; }

    Task<bool> TryPlay(AssetBase asset, XSUVideoItem video, PlaybackConfig playbackConfig, string deviceId, string username, string chromecastName);

    bool IsAssetEqualToCurrentCastMedia(AssetBase asset);

    bool IsCurrentMediaLive();

    void Suspend();

    void Start();

    event EventHandler<bool> CastConnectionChanged;

    event EventHandler<OnCastMediaChangedEventArgs> CastMediaContentChanged;

    event EventHandler<PCLCastState> CastStateChanged;

    /// <summary>
    /// Uses the Task-returning handler type so subscribers can run asynchronous work on failure;
    /// CastFailedReason separates a PIN failure from an unknown one.
    /// </summary>
    event PhxAsyncEventHandler<CastFailedReason> CastFailed;

    event EventHandler<AssetBase> PinEntered;

    event EventHandler<CastStatus> CastStatusChanged;
}
