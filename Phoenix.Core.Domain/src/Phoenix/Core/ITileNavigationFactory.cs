/*
 * Chainable builder for tile navigation that takes an asset, ID, show ID, referrer and title, and
 * also declares ToString as a member.
 */
namespace Phoenix.Core;

public interface ITileNavigationFactory
{
	ITileNavigationFactory WithAsset(AssetBase asset);

	ITileNavigationFactory WithId(string id);

	ITileNavigationFactory WithShowId(string showId);

	ITileNavigationFactory WithReferrer(string referrer);

	ITileNavigationFactory WithTitle(string title);

	string ToString();
}
