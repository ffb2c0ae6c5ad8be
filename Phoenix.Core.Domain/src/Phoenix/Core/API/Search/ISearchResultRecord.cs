/*
 * Read-only search result that pairs the search term with the list of assets found.
 */
using System.Collections.Generic;

namespace Phoenix.Core.API.Search;

public interface ISearchResultRecord
{
	ISearchTerm SearchTerm
	{
		get;
	}

	IList<AssetBase> AssetsFound
	{
		get;
	}
}
