/*
 * User activity catalogs: watchlist, and continue watching for VOD or live.
 */
namespace Phoenix.Core;

public enum UserActivityCatalogType
{
	Watchlist,
	ContinueWatchingVod,
	ContinueWatchingLive
}
