/*
 * Flow worker that takes a deep-link URL through a chainable call.
 */
using Phoenix.Core;

namespace Phoenix.Core
{
    public interface IPhxDeepLinkingFlowWorker : IFlowWorker
    {
        IPhxDeepLinkingFlowWorker WithUrl(string url);
    }
}
