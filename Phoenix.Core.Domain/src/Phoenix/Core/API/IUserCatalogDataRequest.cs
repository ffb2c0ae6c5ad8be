/*
 * Chainable builder for user catalog requests, covering limit, show, catalog, source URI, sync
 * token, a single-asset save or delete, and sync token content.
 */
using System;

namespace Phoenix.Core.API;

public interface IUserCatalogDataRequest : IDataRequest
{
	IUserCatalogDataRequest WithLimit(int limit);

	IUserCatalogDataRequest WithShowId(string showId, UserCatalog userCatalog);

	IUserCatalogDataRequest WithUserCatalog(UserCatalog userCatalog);

	IUserCatalogDataRequest WithUri(Uri source);

	IUserCatalogDataRequest WithSyncToken(string syncToken);

	/// <summary>
	/// The method type picks whether the given asset is saved or deleted.
	/// </summary>
	IUserCatalogDataRequest WithUserCatalogAsset(UserCatalogAsset asset, UserCatalogMethodType type);

	IUserCatalogDataRequest WithSyncTokensContent();
}
