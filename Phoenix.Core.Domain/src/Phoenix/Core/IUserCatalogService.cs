/*
 * User catalog service contract with lifecycle callbacks. It fetches sync tokens, checks, saves
 * and removes assets per catalog name, and fetches catalog XML by custom action URI. It also looks
 * up a catalog's sync token by name and site ID. All of its members are asynchronous.
 */
using Phoenix.Core.API;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Phoenix.Core;

public interface IUserCatalogService: IApplicationLifecycleCallbacks
{
    Task<UserCatalogDataResponse> FetchSyncTokens();
    Task<bool> IsAssetInCatalog(AssetBase asset, string catalogName);
    Task<UserCatalogDataResponse> SaveAssetToCatalog(AssetBase asset, string catalogName);
    Task<UserCatalogDataResponse> RemoveAssetFromCatalog(AssetBase asset, string catalogName);
    Task<XDocument> FetchUserCatalogXDocumentAsync(Uri customActionUri, CancellationToken cancellationToken);
    Task<string> SyncTokenForCatalog(string catalogName, string siteId);

}
