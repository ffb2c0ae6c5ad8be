/*
 * View model that exposes a completion source for its flow receipt.
 */
using System.Threading.Tasks;
using Phoenix.Core;

namespace Phoenix.Core
{
    public interface IPhxFlowViewModel
    {
        TaskCompletionSource<IFlowReceipt> FlowCompletionSource { get; }
    }
}
