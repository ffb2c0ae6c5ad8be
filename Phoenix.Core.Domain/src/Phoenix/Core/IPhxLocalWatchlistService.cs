/*
 * Asynchronous local watchlist: get one asset or a list for a given limit, add or remove an asset,
 * reset the list, and clear expired assets.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxLocalWatchlistService : IApplicationLifecycleCallbacks
    {
        Task<PhxResponseResult<AssetBase>> Get(AssetBase asset);
        Task<PhxResponseResult<List<AssetBase>>> Get(int limit);
        Task<PhxResponseResult> Add(AssetBase asset);
        Task<PhxResponseResult> Remove(AssetBase asset);
        Task<bool> Reset();
        Task<bool> ClearExpiredAssets();
    }
}
