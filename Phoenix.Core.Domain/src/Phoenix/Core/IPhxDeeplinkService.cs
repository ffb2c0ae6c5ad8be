/*
 * Queues a deep link and exposes whether one is waiting and a task to await. It then tries to
 * navigate to that link.
 */
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxDeeplinkService
    {
        bool QueueDeeplink(string DeeplinkUrl);

        bool HasDeeplinkQueued { get; }

        TaskCompletionSource<bool> HasDeeplinkAwaitableTask { get; }

        Task<bool> TryToNavigateToDeepLink();
    }
}
