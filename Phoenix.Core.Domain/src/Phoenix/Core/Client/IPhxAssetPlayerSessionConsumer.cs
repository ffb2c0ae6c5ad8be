/*
 * Player session consumer holding an asset, a show asset and the last initialised position.
 */
namespace Phoenix.Core.Client;

public interface IPhxAssetPlayerSessionConsumer : IPlayerSessionConsumer
{
    TimeSpan LastInitialisedPosition { get; set; }

    AssetBase Asset { get; set; }

    AssetBase ShowAsset { get; set; }
}
