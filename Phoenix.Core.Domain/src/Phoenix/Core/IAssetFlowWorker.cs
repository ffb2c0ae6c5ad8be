/*
 * Flow worker that is handed an asset through a chainable WithAsset call.
 */
namespace Phoenix.Core
{
	public interface IAssetFlowWorker : IFlowWorker
	{
		IAssetFlowWorker WithAsset(IAsset asset);
	}

}
