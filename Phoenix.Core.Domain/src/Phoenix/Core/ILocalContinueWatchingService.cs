using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    /// <summary>
    /// Continue watching data kept on the device, with lifecycle callbacks so history can be saved
    /// when the app state changes.
    /// </summary>
    public interface ILocalContinueWatchingService : IContinueWatchingService, IApplicationLifecycleCallbacks
    {
        /// <summary>
        /// Returns all recently watched items in the history
        /// </summary>
        /// <param name="isLinear">If true, only Live TV contexts are returned. Otherwise, only VOD content is returned.</param>
        /// <returns>ObservableCollection of AssetBase</returns>
        Task<ObservableCollection<AssetBase>> GetRecentlyWatchedItemsAsync(bool isLinear, int limit);
    }
}
