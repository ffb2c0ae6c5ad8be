using System.Threading.Tasks;
using Phoenix.Core;

namespace Phoenix.Core
{
    /// <summary>
    /// Interface for Download implementation for each platform
    /// </summary>
    public interface IDownloadImplementation
    {

        /// <summary>
        /// "Stop", "Resume" and "Pause" methods are not supported/implemented on iOS.
        /// </summary>
        void Start();
        /// <summary>
        /// The parameterless Resume, Pause and Stop act on the whole download, unlike the per-item
        /// overloads below.
        /// </summary>
        void Resume();
        void Pause();
        void Stop();
        /// <summary>
        /// Download the asset from given Url.
        /// </summary>
        Task<bool> Start(IDownloadItem item);

        /// <summary>
        /// Stops download the asset from given Url.
        /// </summary>
        Task<bool> Pause(IDownloadItem item);

        /// <summary>
        /// Stops download (if applicable) and deletes the downloaded asset
        /// </summary>
        void Purge(IDownloadItem item);
        /// <summary>
        /// Purge by content info lets an item be removed when only its content record is at hand.
        /// </summary>
        void Purge(DownloadItemContentInfo item);

        /// <summary>
        /// Starts the download, without invoking Reset or Flush
        /// </summary>
        Task<bool> ActivateDownload(IDownloadItem item);

        /// <summary>
        /// Resolves a filepath within downloads directory.
        /// </summary>
        string DownloadDirectoryPath(string filename = "");

        /// <summary>
        /// Output the temp directory contents for debug purposes
        /// </summary>
        void PrintDownloadDirectoryContents();
    }
}
