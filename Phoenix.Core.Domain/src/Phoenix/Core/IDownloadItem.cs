using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    /// <summary>
    /// A download item is an asset that raises property change events, so views can bind to its
    /// progress and state.
    /// </summary>
    public interface IDownloadItem : IPhxAsset, INotifyPropertyChanged
    {

        /// <summary>
        /// Where incoming data is gathered from
        /// </summary>
        string DownloadUrl { get; set; }
        
        /// <summary>
        /// Where data is saved on the local disk
        /// </summary>
        string DownloadPath { get; set; }

        /// <summary>
        /// The bandwidth of the download in bits per second. This will be
        /// populated with the bitrate when the asset is downloaded from the '-low' url, otherwise it will be 0
        /// </summary>
        int DownloadBitrate { get; set; }


        /// <summary>
        ///  Progress percentage (between 0 and 100) for each downloading asset
        /// </summary>
        int DownloadProgress { get; set; }

        /// <summary>
        /// Remaining download retry attempts for this asset
        /// </summary>
        int DownloadRetriesLeft { get; set; }

        /// <summary>
        /// The position within the download queue
        /// </summary>
        int DownloadQueuePosition { get; set; }

        /// <summary>
        /// DownloadState holds the current state, while FailureRecoveryState holds the state to
        /// fall back to when the app is sent to the background.
        /// </summary>
        DownloadState DownloadState { get; set; }

        /// <summary>
        /// Download state to revert the download back to in case the app goes into the background.
        /// </summary>
        DownloadState FailureRecoveryState { get; set; }

        /// <summary>
        /// Helper to determine if asset is currently being downloaded
        /// </summary>
        bool IsDownloading();
        
        /// <summary>
        /// Helper to determine if asset is queued to be downloaded
        /// </summary>
        bool IsQueuedToDownload();

        //Identifiers necessary for downloadSync
        string DownloadAccountId { get; set; }
        /// <summary>
        /// DownloadId, CreatedAt and FailedAt identify the download record and its timing when it
        /// is synced with the server.
        /// </summary>
        string DownloadId { get; set; }
        DateTime CreatedAt { get; set; }
        DateTime FailedAt { get; set; }

        /// <summary>
        /// Timestamp when the asset was downloaded from aggregator
        /// </summary>
        DateTime ActivatedAt { get; set; }
        /// <summary>
        /// DownloadErrorCode stores the code of the most recent failure, and DownloadContext holds
        /// the formatted text shown with it.
        /// </summary>
        string DownloadErrorCode { get; set; }

        IFormattedText DownloadContext { get; set; }

        /// <summary>
        /// External CCN sessionId specific to downloads
        /// </summary>
        string DownloadSessionId { get; set; }

        /// <summary>
        /// External CCN additional data - track timing
        /// </summary>
        int DownloadTrackTiming { get; set; }

        /// <summary>
        /// External CCN additional data - track if download session is enabled for an asset
        /// </summary>
        bool TrackDownloadSession { get; set; }
        
         /// <summary>
        /// Last time the download progress was updated
        /// </summary>        
        DateTime LastDownloadProgressUpdate { get; set; }

        /// <summary>
        /// ScheduledForRemoval and Dequeued mark an item that is leaving the queue, so processing
        /// can skip it before it is purged.
        /// </summary>
        bool ScheduledForRemoval { get; set; }

        bool Dequeued { get; set; }

        /// <summary>
        /// CurrentAperture and DownloadExpiresAtAsync are async and may need a lookup, while
        /// DownloadEstimateExpiryTime returns a local estimate at once.
        /// </summary>
        Task<DownloadWindow> CurrentAperture();

        Task<DateTime> DownloadExpiresAtAsync();

        DateTime DownloadEstimateExpiryTime();
    }
}
