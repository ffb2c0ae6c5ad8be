/*
 * Flow worker that takes an auto-scan flag through a chainable setter.
 */
namespace Phoenix.Core;

public interface ITVScanFlowWorker : IFlowWorker
{
	ITVScanFlowWorker WithAutoScan(bool autoScan);
}
