/*
 * Factory contract that builds request objects for the API layer, one creator per kind of call.
 * Most creators return a plain data request. The tree, detailed-asset, playback and user-catalog
 * creators instead return builder interfaces that take further chained settings. The promo bundle
 * creator is asynchronous and returns a task of the request.
 */
using System;
using System.Threading.Tasks;

namespace Phoenix.Core.API;

public interface IPhxAPIFactory : IAppHeadendService
{
	/// <summary>
	/// filter defaults to null when the caller omits it.
	/// </summary>
	ITreeRequest CreateTreeRequest(string rootNode, string filter = null);

	IDetailedAssetRequest CreateDetailedAssetRequest(AssetBase asset);

	IPlaybackRequest CreatePlaybackRequest(string assetId, PlayerBehaviour playerBehaviour);

	IDataRequest CreateFeedbackRequest(string email, string message, string loginToken);

	IDataRequest CreatePromptActionRequest(string prompt, string action);

	IDataRequest CreateDownloadConfigRequest(string assetId);

	IDataRequest CreateDownloadActivateRequest(string assetId);

	IUserCatalogDataRequest CreateUserCatalogDataRequest();

	IDataRequest CreateClientConfigRequest(IPhxSetupBundle setupBundle);

	Task<IDataRequest> CreatePromoBundleRequest(Uri source, IPhxSetupBundle setupBundle);
}
