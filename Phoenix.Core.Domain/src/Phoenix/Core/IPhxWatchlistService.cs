/*
 * Lifecycle-aware watchlist with checks for read and write being enabled, and async contains, add
 * and remove for assets.
 */
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxWatchlistService : IApplicationLifecycleCallbacks
    {
        bool ReadEnabled();
        bool WriteEnabled();
        
        Task<bool> Contains(AssetBase asset);
        Task<PhxResponseResult> Add(AssetBase asset);
        Task<PhxResponseResult> Remove(AssetBase asset);
    }
}
