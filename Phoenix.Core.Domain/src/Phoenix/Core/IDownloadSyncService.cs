/*
 * Reports a download item's session start, progress and completion, each answered with a
 * PlaybackConfigResponse, and asynchronously checks the status of a batch of items.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IDownloadSyncService
    {
        Task<PlaybackConfigResponse> UpdateDownloadSessionStarted(IDownloadItem item);
        Task<PlaybackConfigResponse> UpdateDownloadSessionProgress(IDownloadItem item);
        Task<PlaybackConfigResponse> UpdateDownloadSessionComplete(IDownloadItem item);
        /// <summary>
        /// Checker for expiry of purchased items (assets)
        /// </summary>
        Task CheckDownloadStatus(List<IDownloadItem> items);

    }
}
