/*
 * Async store for download items: read all of them or the one for an asset, update one, delete one
 * or clear all, with bool results for the changes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IDownloadService
    {
        Task<bool> UpdateDownloadAsync(IDownloadItem asset);

        Task<IList<DownloadItem>> GetDownloadItemsAsync();
        Task<IDownloadItem> GetDownloadItemAsync(IPhxAsset asset);
        Task<bool> DeleteDownloadItemAsync(IDownloadItem asset);
        Task<bool> ClearDownloadItemsAsync();
    }
}
