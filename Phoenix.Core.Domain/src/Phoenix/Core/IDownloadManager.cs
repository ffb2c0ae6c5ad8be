using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    /// <summary>
    /// The basic download queue is initialised when Flush or Reload
    /// are called. If Flush is specified (in cases such as sign out)
    /// then all pending downloads are destroyed, and a new queue is
    /// created. Reload, on the other hand, will build the queue from
    /// what is in the persistent store, so is useful for example when
    /// initialising the service at system start, or recovering from
    /// a failure.
    /// </summary>
    public interface IDownloadManager : IApplicationLifecycleCallbacks
    {
        /// <summary>
        /// The download queue
        /// </summary>
        ObservableCollection<IDownloadItem> Queue { get; set; }

        /// <summary>
        /// Subscribe to this method to track the state of an asset's download
        /// as it changes.
        /// </summary>
        IObservable<IDownloadItem> Subscribe(AssetBase asset);

        /// <summary>
        /// Add a new download to the queue
        /// </summary>
        IDownloadItem EnqueueDownload(AssetBase asset);

        /// <summary>
        /// Flush the download queue. Any pending downloads
        /// will be destroyed and their files will be removed.
        /// </summary>
        void Flush();

        /// <summary>
        /// Start the download queue
        /// </summary>
        void Start();

        /// <summary>
        /// Resume the download queue
        /// </summary>
        void Resume();

        /// <summary>
        /// Pause the download queue processing.
        /// </summary>
        void Pause();

        /// <summary>
        /// Stop the download queue
        /// </summary>
        void Stop();

        /// <summary>
        /// To start restoration of download tasks
        /// </summary>
        Task KickStart();

        /// <summary>
        /// Change the download process based on connectivity
        /// </summary>
        void UpdateStateBasedOnConnection();

        /// <summary>
        /// Process download queue
        /// </summary>
        void Process(IDownloadItem item = null);

        /// <summary>
        /// Removes a particular download from the device and its asset records
        /// </summary>
        Task<bool> Purge(AssetBase asset);

        /// <summary>
        /// Removes all downloaded content from records database
        /// </summary>
        Task<bool> PurgeAll();

        /// <summary>
        /// Restore the queue from the database
        /// </summary>
        Task RestoreQueue();

        /// <summary>
        /// If a playback of a download is failed due to DRM, set it 
        /// to failure and purge.
        /// </summary>
        void PlayerReportedLicenseError(AssetBase asset);

        /// <summary>
        /// Applies content info to the matching queued download item.
        /// </summary>
        void ApplyDownloadItemContentInfo(DownloadItemContentInfo contentInfo);

        /// <summary>
        /// Wheter or not all the downloads are totally downloaded.
        /// </summary>
        bool AreAllDownloadsComplete { get; }

        /// <summary>
        /// Internal API for downloads to request resuming of downloads after CCN is 
        /// re-enabled, or from playback manager when download is initiated before playback
        /// completion
        /// </summary>
        void AppResume();

        /// <summary>
        /// Internal API for downloads to request pausing of downloads
        /// </summary>
        void AppSleep();

        /// <summary>
        /// Extra time allowed past expiry before a download is treated as expired.
        /// </summary>
        TimeSpan DownloadGraceSafetyPeriod { get; }

        /// <summary>
        /// Texts shown when a download has no viewing time left or has expired.
        /// </summary>
        IFormattedText NoTimeLeftText { get; }
        IFormattedText ExpiredText { get; }

        /// <summary>
        ///  To be called on when Playback starts in PlaybackManager
        ///  Pauses (not Sleeps) the Downloads when playback is active
        /// </summary>
        void PlaybackStarted();

        /// <summary>
        ///  To be called on when playback stops in PlaybackManager. Resumes downloads
        ///  if the app is awake.
        /// </summary>
        void PlaybackStopped();
    }
}
