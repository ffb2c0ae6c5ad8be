/*
 * Operation queue keyed by TOperation: a key is registered with an async handler, then operations
 * are queued, dequeued and run to a TReturnType result.
 */
using System;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxOperationQueue<TOperation, TReturnType>
    {
        int Length { get; }

        void Clear();

        void RegisterOperation(TOperation t, Func<IPhxOperation<TOperation>, Task<TReturnType>> f);

        Task QueueOperation(IPhxOperation<TOperation> operation);

        /// <summary>
        /// Does both steps in one call; param defaults to null and retryLimit to 2.
        /// </summary>
        void RegisterAndQueueOperation(TOperation t, Func<IPhxOperation<TOperation>, Task<TReturnType>> f, object param = null, int retryLimit = 2);

        IPhxOperation<TOperation> DequeueOperation();

        Task<TReturnType> ExecuteOperation(IPhxOperation<TOperation> operation);
    }
}
