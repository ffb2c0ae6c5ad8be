/*
 * Flow worker given a URL through a chainable WithUrl call.
 */
namespace Phoenix.Core
{
	public interface IExternalBrowserFlowWorker : IFlowWorker
	{
		IExternalBrowserFlowWorker WithUrl(string url);
	}
}
