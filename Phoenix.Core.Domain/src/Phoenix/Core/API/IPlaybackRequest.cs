/*
 * Builder contract for playback requests; both setters return the interface, so they can be
 * chained.
 */
namespace Phoenix.Core.API;

public interface IPlaybackRequest : IDataRequest
{
	IPlaybackRequest WithAssetId(string assetId);

	IPlaybackRequest WithPlayerBehaviour(PlayerBehaviour playerBehaviour);
}
