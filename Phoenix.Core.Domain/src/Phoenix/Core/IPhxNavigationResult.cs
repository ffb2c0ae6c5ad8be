/*
 * Adds a typed Result to the base navigation result.
 */
using Phoenix.Core;

namespace Phoenix.Core
{
    public interface IPhxNavigationResult<T> : IPhxNavigationResult
    {
        T Result { get; }
    }
}
