/*
 * Player session consumer that can asynchronously store an asset's next episode and report
 * success.
 */
namespace Phoenix.Core.Client;

public interface IContinueWatchingConsumer : IPhxAssetPlayerSessionConsumer
{
    Task<bool> StoreNextEpisodeForAsset(AssetBase asset);
}
