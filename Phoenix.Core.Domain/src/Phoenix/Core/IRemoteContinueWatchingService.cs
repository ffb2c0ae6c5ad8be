/*
 * Continue-watching service with lifecycle callbacks that also fetches embedded carousel assets
 * for a source URI and a limit.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Core;

public interface IRemoteContinueWatchingService : IContinueWatchingService, IApplicationLifecycleCallbacks
{
	Task<List<AssetBase>> FetchUserCatalogCarouselEmbeddedAssets(Uri source, int limit);
}
