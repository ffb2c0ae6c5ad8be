/*
 * Flow worker given a PIN operation and a PIN context by chained calls.
 */
namespace Phoenix.Core
{
	public interface IPinFlowWorker : IFlowWorker
	{
		IPinFlowWorker WithOperation(PinFlowOperation operation);

		IPinFlowWorker WithContext(PinFlowContext context);
	}
}
