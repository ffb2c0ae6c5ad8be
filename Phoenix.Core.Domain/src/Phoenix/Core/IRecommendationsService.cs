/*
 * Returns recommended assets for a given limit and builds catalog item view models for assets.
 */
using Phoenix.Core.Carousels;
using System.Collections.Generic;

namespace Phoenix.Core;

public interface IRecommendationsService
{
	List<IPhxAsset> GetRecommendationsAssets(int limit);

	IPhxCatalogItemViewModel GetCatalogItemViewModelForAsset(IPhxAsset asset);
}
