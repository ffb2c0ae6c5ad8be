/*
 * Runs a whole operation queue to one result, passing an operation and its exception to the given
 * error handler.
 */
using System;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxOperationQueueRunner<TOperation, TReturnType>
    {
        Task<TReturnType> RunQueueAsync(IPhxOperationQueue<TOperation, TReturnType> queue, Func<IPhxOperation<TOperation>, Exception, Task<TReturnType>> errorHandler);
    }
}
