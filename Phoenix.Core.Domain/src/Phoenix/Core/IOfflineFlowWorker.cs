/*
 * Flow worker with a chainable auto-recover switch.
 */
using Phoenix.Core;

namespace Phoenix.Core
{
    public interface IOfflineFlowWorker : IFlowWorker
    {
        IOfflineFlowWorker WithAutoRecover(bool autoRecover);
    }
}
