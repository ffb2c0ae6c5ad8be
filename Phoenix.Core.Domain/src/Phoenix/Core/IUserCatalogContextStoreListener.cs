/*
 * Receives the new token list together with a list of changed tokens.
 */
using System.Collections.Generic;

namespace Phoenix.Core;

public interface IUserCatalogContextStoreListener
{
	void OnSyncTokensChange(List<UserCatalog> newTokens, List<UserCatalog> changedTokens);
}
