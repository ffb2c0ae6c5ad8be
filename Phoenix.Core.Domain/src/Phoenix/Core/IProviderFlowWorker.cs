/*
 * Flow worker with a chainable setter for a force-override flag.
 */
namespace Phoenix.Core
{
  public interface IProviderFlowWorker : IFlowWorker
  {
    IProviderFlowWorker WithForceOverride(bool forceOverride);
  }
}
