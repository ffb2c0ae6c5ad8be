/*
 * Asset flow worker whose download operation is chosen through a chainable call.
 */
namespace Phoenix.Core
{
	public interface IDownloadFlowWorker : IAssetFlowWorker
	{
		IDownloadFlowWorker WithDownloadFlowOperation(DownloadFlowOperation operation);
	}
}
