/*
 * Flow worker given a target string through a chainable call.
 */
namespace Phoenix.Core
{
    public interface IPinProtectedFlowWorker : IFlowWorker
    {
        IPinProtectedFlowWorker WithTarget(string target);
    }
}
