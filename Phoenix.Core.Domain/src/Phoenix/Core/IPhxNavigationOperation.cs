/*
 * Navigation context that accepts a result. The generic form adds a typed completion source for
 * awaiting that result.
 */
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxNavigationOperation : IPhxNavigationContext
    {
        void SetResult(IPhxNavigationResult result);
    }

    public interface IPhxNavigationOperation<T> : IPhxNavigationOperation
    {
        TaskCompletionSource<T> NavigationCompletionSource { get; }
    }
}
