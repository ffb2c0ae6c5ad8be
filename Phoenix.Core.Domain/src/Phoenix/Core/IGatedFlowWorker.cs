/*
 * Flow worker set up with an error code, an error message and a deep-link navigation switch.
 */
namespace Phoenix.Core
{
	public interface IGatedFlowWorker : IFlowWorker
	{
		IGatedFlowWorker WithErrorCode(string errorCode);

		IGatedFlowWorker WithErrorMessage(IFormattedText errorMessage);

		IGatedFlowWorker WithNavigationToDeeplink(bool navigate);
	}
}
