/*
 * Store of user catalog sync context with a settable listener, asynchronous sync token checks and
 * invalidation, catalog lookup by name and site ID, and synchronous source URI parsing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Core;

public interface IUserCatalogContextStore
{
	IUserCatalogContextStoreListener Listener
	{
		get;
		set;
	}

	Task<bool> HasSyncTokensFromSource(System.Uri source);

	Task<UserCatalog> TryGetUserCatalog(string catalogName, string siteId);

	UserCatalogSourceParameter ParseSourceUri(System.Uri source);

	Task InvalidateSyncTokens(List<UserCatalog> newTokens);
}
