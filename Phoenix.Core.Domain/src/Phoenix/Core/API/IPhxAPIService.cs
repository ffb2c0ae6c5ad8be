/*
 * Service contract for the API layer: fetching assets, shows, menus, bundles, live TV data and
 * client configuration, sending feedback and prompt actions, managing the user catalog, and
 * looking up purchase options and transactions. Every member except GetLastFetchedSetupBundle
 * returns a task, so that getter is the only synchronous call. The bundle fetches return raw
 * XDocument results and take a CancellationToken, which leaves parsing to the caller.
 */
using Phoenix.Core.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Phoenix.Core.API;

public interface IPhxAPIService : IAPIService
{
	ISetupBundle GetLastFetchedSetupBundle();

	Task<AssetBase> FetchDetailedAssetAsync(AssetBase asset);

	Task<bool> SendFeedbackAsync(string email, string message, string loginToken);

	Task<bool> SendPromptActionAsync(string prompt, string action);

	Task<PhxClientConfig> FetchClientConfig();

	Task<List<AssetBase>> FetchUserCatalogCarouselEmbeddedAssets(Uri source, int limit, string syncToken);

	Task<List<UserCatalogAsset>> FetchShowAssetsInUserCatalog(string showId, UserCatalog userCatalog);

	Task<List<UserCatalogAsset>> FetchUserCatalogAssetCollection(UserCatalog userCatalog, int limit);

	Task<UserCatalogDataResponse> SaveAssetToUserCatalog(UserCatalogAsset asset);

	Task<UserCatalogDataResponse> FetchUserCatalogSyncTokens();

	Task<UserCatalogDataResponse> RemoveAssetFromUserCatalog(UserCatalogAsset asset);

	/// <summary>
	/// Menu items are fetched here by an enum location, and by a plain string location in the
	/// overload below.
	/// </summary>
	Task<ObservableCollection<MenuItem>> FetchMenuItems(MenuLocation menuLocation);

	Task<AssetBase> FetchAsset(string assetId, ContentSource source);

	Task<ObservableCollection<MenuItem>> FetchMenuItems(string menuLocation);

	/// <summary>
	/// isLiveEvent defaults to false when omitted.
	/// </summary>
	Task<AssetBase> FetchAssetWithEventID(string assetId, string eventId, ContentSource source, bool isLiveEvent = false);

	Task<AssetBase> FetchShowAsset(string showId, ContentSource source);

	/// <summary>
	/// All three narrowing arguments are optional and default to null.
	/// </summary>
	Task<PhxLiveTVBundle> FetchLiveTVBundle(string filter = null, string postcode = null, string regioncode = null);

	/// <summary>
	/// channelCodes is a params array, so codes can be listed inline or passed as one array.
	/// </summary>
	Task<List<PhxChannelListing>> FetchChannelListings(DateTime startTime, DateTime endTime, params string[] channelCodes);

	Task<XDocument> FetchHomeBundleXDocumentAsync(CancellationToken token);

	Task<XDocument> FetchKidsBundleXDocumentAsync(CancellationToken token);

	Task<XDocument> FetchUserCatalogCategoryXDocumentAsync(Uri customAction, string syncToken, CancellationToken cancellationToken);

	Task<XDocument> FetchPromoBundleXDocumentAsync(Uri sourceUri, CancellationToken cancellationToken);

	Task<XDocument> FetchBundleXDocumentAsync(string id, int limit, CancellationToken token);

	Task<ProductInfo> FetchPurchaseProductOptions(string linkPackageId);

	Task<PurchaseTransactionResult> FetchPurchaseTransaction(PurchaseTransaction transaction);
}
